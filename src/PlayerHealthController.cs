/*
 * Drains the player's health once DecreaseHealth is started, which Start does not do. Every five
 * seconds it takes one point off health and 0.01 off the bar fill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthController : MonoBehaviour
{

    public HealthController playerHealth;
    public Image playerHealthBar;
    
    void Start()
    {

    }

    void Update()
    {
    }
    
    public IEnumerator DecreaseHealth()
    {
        yield return new WaitForSeconds(5f);
        playerHealth.health--;
        playerHealthBar.fillAmount -= 0.01f;
        // Each pass starts a fresh copy, so the drain repeats with no check for zero health. It
        // ends only when the object is deactivated or destroyed.
        StartCoroutine(DecreaseHealth());
    }
}
