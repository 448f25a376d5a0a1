/*
 * Player component that tracks health, takes damage, shows a short hit flash, runs a timed
 * spinning shield and ends the game. Damage enters through setDamage, which ignores hits while
 * dead or shielded, otherwise flashes the hit sprite, lowers health and calls
 * gameoverFunctionality at zero or below. enableShield scales the shield up and starts two
 * coroutines by name; disableShield later stops the spin by that same name and raises
 * OnShieldDisaled. showGuns and directStart switch the HUD and game objects back on.
 */
using UnityEngine;
using System.Collections;
using System;


public class PlayerScript_old : MonoBehaviour {

	#region animation

	const float DEATH_TWEEN_TIME = 1f;
	const float SHIELD_OFFSET_TIME = 5f;
	const float SHIELD_TWEEN_TIME = 2f;
	const float MAX_HEALTH = 100f;

	#endregion


	public Timer timer;
	public HudScript				hudScript;

	// developer item
	public bool		immortal;

	// gameobjects
	public GameObject		guns;
	public GameObject		shield;
	public GameObject		HUDItems;
	public GameObject		GameItems;

	public float dirNum;
	public bool isHit;
	public AudioSource completeSound;


	#region properties

	private float shieldTime = SHIELD_OFFSET_TIME;

	bool isDead = false;
	float health;

	public  Transform		movTransform;
	private	Vector3			startLocalPos;
	private NavMeshAgent	self;

	private bool isShieldEnabled = false;

	public tk2dSpriteAnimator BloodSplat;


	public CheckPointGuns[] GunsCheckPoint;

	public tk2dSprite hitSprite;
	private bool isHitSpriteAnimating = false;

	#endregion

	public Radar radar;


	void Start()
	{
		updateStartingHealth();

		self = this.GetComponent<NavMeshAgent>();
	}


	#region events

	void OnEnable() {
	}

	void OnDisable() {
	}
	#endregion

	public static event Action OnShieldDisaled;
	public static event Action OnGameOver;

	public void onMovementComplete() {
	}

	#region init

	void updateStartingHealth() {
		health = MAX_HEALTH;
	}

	#endregion

	void Update() {
		// offsetForShake starts at -1 and flips sign every frame, so the tiny Translate alternates
		// direction: -1 becomes 1 on the first frame, and every two frames cancel out.
		offsetForShake *= -1;
		this.transform.Translate (0.000001f * offsetForShake, 0, 0);
	}

	public void CalculateEnemyDirection(Transform target){
		BloodSplat.Play ();
		Constants.isGotHit = true;

	}
	/// <summary>
	/// Returns the sign of the cross product projected on up. Example: fwd (0,0,1), targetDir
	/// (1,0,0), up (0,1,0) gives a cross of (0,1,0), a dot of 1, and returns 1.
	/// </summary>
	private float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up){
		Vector3 perp = Vector3.Cross (fwd, targetDir);
		float  dir = Vector3.Dot (perp, up);

		if(dir > 0.0f){
			return 1.0f;
		}else if(dir < 0.0f){
			return -1.0f;
		}else {
			return 0.0f;
		}
	}
	void gameoverFunctionality() {
		hitSprite.gameObject.SetActive(false);
		isDead = true;
		LMC.gameplayOver = true;
		// Only mission type 0 hides the guns and tilts the player over one second.
		if((int)LMC.currentLevelData.missionType == 0) {
			guns.SetActive(false);
			// push player back

			LeanTween.rotate(this.gameObject, new Vector3(300, 308, 23), 1f);
		}

		// The null check skips the call when nothing has subscribed.
		if (OnGameOver != null) {
			OnGameOver ();
		}
	}

	void loadLoadingScene() {
		Application.LoadLevel("LoadingScene");
	}

	void OnTriggerEnter(Collider collider) {
	}

	#region Private Methods


	#endregion

	#region Public Methods

	/// <summary>
	/// While the shield is up, a hit is ignored completely, flash included. Immortal still flashes
	/// but keeps its health. Example: at 100 health, four hits of 30 leave -20 and end the game.
	/// </summary>
	public void setDamage(float pDamage) {
		if (isDead)
			return;
		
		if (!isShieldEnabled) {
			animateHitEffect();
			if (!immortal)
				setHealth(health - pDamage);
			if (health <= 0)
				gameoverFunctionality();
		}
	}

	public bool isPlayerDead() {
		return isDead;
	}

	IEnumerator disableShield() {
		// The shield lasts the invisibility level plus 5 seconds, so level 3 gives 8 seconds.
		yield return new WaitForSeconds(PreferenceManager.getInvisiabilityLevel() + SHIELD_OFFSET_TIME);

		isShieldEnabled = false;
		LeanTween.scale(shield, Vector3.zero, SHIELD_TWEEN_TIME);

		// Stopping by name works only because spinShield was started with the same string.
		StopCoroutine("spinShield");

		if (OnShieldDisaled != null) {
			OnShieldDisaled ();
		}
	}

	#endregion

	public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn) {
	}

	public void directStart(Vector3 pos) {
		this.transform.position = pos;

		Methods.stopSound(completeSound);
		if(!PreferenceManager.getGameTutorialShowin()) {
		}



		HUDItems.SetActive(true);
		GameItems.SetActive(true);

		radar.enabled = true;

		
	}

	void moveToNewPosition() {
		Methods.stopSound(completeSound);
		if(!PreferenceManager.getGameTutorialShowin()) {
		}

  
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
  
	}

	/// <summary>
	/// Returns the last tail_length characters, or the whole string when it is that short. For
	/// example, "player" with 3 gives "yer".
	/// </summary>
	public string GetLast(string source, int tail_length)
	{
		if(tail_length >= source.Length)
			return source;
		return source.Substring(source.Length - tail_length);
	}
	/// <summary>
	/// Returns the first head_length characters, so "player" with 2 gives "pl".
	/// </summary>
	public string GetIst(string source, int head_length)
	{
		if(head_length >= source.Length)
			return source;
		return source.Substring(0, head_length);
	}



	public void updatePlayerDetails() {
		// set the starting health
		updateStartingHealth();

		showGuns();

	}

	#region gun functionality

	public void hideGuns() {
		HUDItems.SetActive(false);
		Invoke("dFire", 1);
		guns.SetActive(false);
	}

	void dFire() {
	}



	public void showGuns() {
		guns.SetActive(true);

		onShowGunComplete();
	}

	public void onShowGunComplete() {
		// update hud
		hudScript.updateHUD();
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
		timer.startTime();
	}
	#endregion

	#region Shield enable

	public void enableShield() {
		// The guard stops a second call from stacking coroutines or extending the shield time.
		if(!isShieldEnabled) {
			isShieldEnabled = true;


			LeanTween.scale(shield, Vector3.one, SHIELD_TWEEN_TIME);

			StartCoroutine("disableShield");
			StartCoroutine("spinShield");
		}
	}

	IEnumerator spinShield() {
		while (true) {
			yield return new WaitForEndOfFrame();

			// Spins the shield 10 degrees per second around its Y axis.
			shield.transform.Rotate(0, 10 * Time.deltaTime, 0);

			yield return Methods._sync(this);
		}
	} 

	#endregion

	public void setHealth(float pValue) {
		health = pValue;
	}

	#region view signal nkat action

	/// <summary>
	/// A new hit stops the pending routine first, so the older one can't hide the fresh flash
	/// early. Each flash lasts hitTweenTime from the latest hit.
	/// </summary>
	private void animateHitEffect() {
		if(!isHitSpriteAnimating)
			onHitStart();
		else {
			StopCoroutine("hitEffectRoutine");
			hitSprite.gameObject.SetActive(false);
			onHitStart();
		}
	}

	private float hitTweenTime = .1f;

	private void onHitStart() {
		isHitSpriteAnimating = true;
		hitSprite.gameObject.SetActive(true);
		StartCoroutine("hitEffectRoutine");
	}

	IEnumerator hitEffectRoutine() {
		yield return new WaitForSeconds(hitTweenTime);

		hitSprite.gameObject.SetActive(false);
		isHitSpriteAnimating = false;
	}

	#endregion

	public void seeAtEnemy()
	{
	}

	void onSeeAtEnemyEnd()
	{
	}

	private float offsetForShake = -1f;



}
