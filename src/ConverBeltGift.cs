/*
 * Runs the gift conveyor once StartGiftMachine is called. Two coroutines restart themselves every
 * frame: one scrolls the belt texture and one eases each default gift toward giftTarget. A gift
 * within 0.2 of giftTargetDown is moved back to rePosition, so gifts keep cycling along the belt.
 */
using UnityEngine;
using System.Collections;

public class ConverBeltGift : MonoBehaviour {

	public GameObject giftTargetDown;
	public GameObject giftTarget;
	public GameObject[] defaultGifts;
	public GameObject rePosition;
	public Renderer rend;
	public float scrollSpeed = -0.5f;
	private float distance;
	private float distanceToTargetDown;
	private GameObject rePositionObj;

	// Use this for initialization
	void Start () {
	}
    void Update()
    {
    }
    public void ConverBelt()
    {

        

        
    }
	public void StartGiftMachine()
	{
        StartCoroutine(RotateConverBelt());
        StartCoroutine(MoveDefaultGifts());
    }

	public IEnumerator MoveDefaultGifts()
	{
		yield return new WaitForEndOfFrame();
		for (int i = 0; i < defaultGifts.Length; i++) {
            distance = Vector3.Distance(defaultGifts[i].transform.position, giftTarget.transform.position);
            distanceToTargetDown = Vector3.Distance(defaultGifts[i].transform.position, giftTargetDown.transform.position);
            if (distanceToTargetDown < 0.2f)
            {
                defaultGifts[i].transform.position = rePosition.transform.position;
            }

            // The factor is 0.3 / distance * deltaTime, so at distance 3 and deltaTime 0.02 the
            // gift moves 0.002 of the way; at distance 0 the factor becomes infinite and Lerp
            // clamps it to 1.
            defaultGifts [i].transform.position =   Vector3.Lerp (defaultGifts [i].transform.position, giftTarget.transform.position,0.3f/distance * Time.deltaTime);
		}
        StartCoroutine(MoveDefaultGifts());
    }

	public void GiftReposition()
	{
		rePositionObj.transform.position = rePositionObj.transform.position;
	}
    public IEnumerator RotateConverBelt()
    {
        yield return new WaitForEndOfFrame();
        // The offset comes from Time.time rather than being added up, so it depends only on
        // elapsed time: -0.5 per second with the default scrollSpeed.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
        StartCoroutine(RotateConverBelt());
    }
}
