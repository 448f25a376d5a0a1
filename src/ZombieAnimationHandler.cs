/*
 * Maps each AnimState to a clip on the legacy Animation component and cross-fades to it. The fade
 * is skipped when that clip is already playing, so calls made every frame don't restart it.
 * Locomotion states blend over 0.3 seconds, while attack, hit and fall states use a quicker 0.1.
 * currAnim holds the last requested state, which Zombie reads back to recover after a hit.
 */
using UnityEngine;

public class ZombieAnimationHandler : MonoBehaviour {

	public enum AnimState
	{
		Walk,
		Running,
		Attack,
		Hit,
		Die,
		Idle,
		Shamble,
		FallToFace,
		Crawl,
		Stand
	}

	enum AvailableAnimations
	{
		idle,
		shamble,
		walk,
		fallToFace,
		beginToCrawl,
		crawl,
		standUp,
		fallBack,
		hit1,
		hit2,
		attack1,
		attack2,
		run,
		refpose,
		zombieRun
	}

	public AnimState currAnim;

	string prevState = "idle";

	public void playAnimation(AnimState anim)
	{
		// Set before the switch, so currAnim reflects the request even when no fade happens
		// because the clip was already running.
		this.currAnim = anim;
		switch(anim)
		{
		case AnimState.Idle:
			if(!this.GetComponent<Animation>().IsPlaying("idle"))
			{
				this.GetComponent<Animation>().CrossFade("idle",0.3f);
			}
		break;

		case AnimState.Running:
			if(!this.GetComponent<Animation>().IsPlaying("run"))
			{
				this.GetComponent<Animation>().CrossFade("run",0.3f);
			}
		break;

		case AnimState.Shamble:
			if(!this.GetComponent<Animation>().IsPlaying("shamble"))
			{
				this.GetComponent<Animation>().CrossFade("shamble",0.3f);
			}
		break;

		case AnimState.Walk:
			if(!this.GetComponent<Animation>().IsPlaying("walk"))
			{
				this.GetComponent<Animation>().CrossFade("walk",0.3f);
			}
		break;

		case AnimState.Attack:
			// Random.Range with ints returns 0 to 99, and 51 of those values pass the test, so
			// attack2 is picked 51% of the time and attack1 49%.
			string animToPlay = "attack"+((Random.Range(0, 100) <= 50) ? "2" : "1");
			if(!this.GetComponent<Animation>().IsPlaying(animToPlay))
			{
				this.GetComponent<Animation>().CrossFade(animToPlay,0.1f);
			}
		break;

		case AnimState.Hit:
			
			// A hit arriving while hit1 is still playing falls through to hit2, so back-to-back
			// hits alternate clips instead of restarting one.
			if(!this.GetComponent<Animation>().IsPlaying("hit1"))
			{
				this.GetComponent<Animation>().CrossFade("hit1",0.1f);
			}
			else 
			{
				if(!this.GetComponent<Animation>().IsPlaying("hit2"))
				{
					this.GetComponent<Animation>().CrossFade("hit2",0.1f);
				}
			}
		break;

		case AnimState.Die:
			if(!this.GetComponent<Animation>().IsPlaying("fallBack"))
			{
				this.GetComponent<Animation>().CrossFade("fallBack",0.1f);
			}
		break;

		case AnimState.FallToFace:
			if(!this.GetComponent<Animation>().IsPlaying("fallToFace"))
			{
				this.GetComponent<Animation>().CrossFade("fallToFace",0.1f);
			}
		break;

		case AnimState.Crawl:
			if(!this.GetComponent<Animation>().IsPlaying("crawl"))
			{
				this.GetComponent<Animation>().CrossFade("crawl",0.1f);
			}
		break;

		case AnimState.Stand:
			if(!this.GetComponent<Animation>().IsPlaying("standUp"))
			{
				this.GetComponent<Animation>().CrossFade("standUp",0.3f);
			}
		break;
		}
	}

	/// <summary>
	/// Plays prevState at once with no blend, and logs the component's default clip name rather
	/// than the clip now playing.
	/// </summary>
	void recoverHit()
	{
		this.GetComponent<Animation>().Play(prevState);
		Debug.Log("After Hit Animation is"+this.GetComponent<Animation>().clip.name);
	}
}
