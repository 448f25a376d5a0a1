/*
 * Draws a world-anchored health bar with OnGUI, a background and a fill scaled by health, hidden
 * once the game is over.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {

	private float health=0;
	private const float width = 28;
	private const float height = 4;

	public Vector2 positionOffset;
	
	public Texture2D bgTexture;
	public Texture2D barTexture;


	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI()
	{
		if (Constants.isGameOver) 
			return;
		Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
		// Flips y, because screen points start at the bottom but GUI rectangles start at the top.
		pos.y = Screen.height - pos.y;
		GUI.DrawTexture (new Rect(pos.x +positionOffset.x ,pos.y + positionOffset.y,width,8),bgTexture,ScaleMode.ScaleAndCrop,true,0.0f);
		// health acts as a fraction of the 28-pixel width, so 0.5 draws 14 pixels.
		GUI.DrawTexture(new Rect(pos.x+positionOffset.x,pos.y+positionOffset.y + 2,width*health,height),barTexture,ScaleMode.ScaleAndCrop,true,0.0f);
	}


	public void setHealth(float pHealth)
	{
		// Negative values clamp to 0; no upper limit is applied.
		health= (pHealth<=0)?0:pHealth;
	}
}
