/*
 * When an object tagged as the player collides, the trigger disables this collider so it fires
 * only once and plays the player's put-down animation. After 1.1 seconds it shows the gift, hides
 * the carried goods and sets the static flag read by MoveCustomerOutFromStore.
 */
using UnityEngine;

public class DropGifts : MonoBehaviour
{

    Animator playerAnimator;
    public GameObject gift;
    GameObject playerGift;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            gameObject.GetComponent<Collider>().enabled = false;
            playerAnimator = col.gameObject.GetComponent<Animator>();
            PlayerPutSomething();
            Debug.LogError(gift);
            // The goods are captured now so that GiveSomeThing can hide them after the delay. This
            // needs a StickManEscape component on the colliding object.
            playerGift = col.gameObject.GetComponent<StickManEscape>().stolenGoods;
            Invoke("GiveSomeThing", 1.1f);
        }
    }

    public void PlayerPutSomething()
    {
        playerAnimator.SetTrigger("playerPutSomething");
    }

    public void GiveSomeThing()
    {
        gift.SetActive(true);
        playerGift.SetActive(false);
        MoveCustomerOutFromStore.isAllowToGetOut = true;
    }
}
