/*
 * Animates a RectTransform's localScale from one Vector3 to another on the same clock as the move
 * transition. start() or Start picks duration, delay and easing, and startTransition begins at
 * once or via a named Invoke of delayStart. Update then eases all three axes with
 * Easing.changeVector3 until a pass ends.
 */
using UnityEngine;
using UnityEngine.Events;

public class TransitionScale : BaseTween
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	public float delay;
	public bool runOnStart = true;
	public bool oneTime = true;
	public TweenType type;
	public EaseType easing;
	public UnityEvent completeAction;


	public TransitionParams[] transitionParams;
	
	private bool isRunning_ = false;
	private RectTransform transform_;
	private float t_;
	private int dir_ = 1;
	private TransitionParams currentParam_;

	private void Awake()
	{
		transform_ = transform.GetComponent<RectTransform>();
	}

	private void Start()
	{
		if( runOnStart )
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
			startTransition();
		}
	}
	
	private void Update()
	{
		if( isRunning_ == false )
			return;
		
		// Seconds are added forward or subtracted in reverse; duration 0.5 with 0.02 s frames
		// finishes after 25 frames.
		t_ += Time.deltaTime * dir_;
		
		transform_.localScale = Easing.changeVector3( from, to, t_, currentParam_.duration, currentParam_.easing );
		if( ( dir_ == 1 && t_ >= currentParam_.duration ) ||
		   ( dir_ == -1 && t_ <= 0 ) )
		{
			// Snapping to the exact endpoint removes the overshoot of the last frame, whose t_ can
			// pass duration or drop below zero.
			transform_.localScale = dir_ == 1 ? to : from;
			
			switch( type )
			{
			case TweenType.Once:
				isRunning_ = false;
				completeAction.Invoke();
				completeAction.RemoveAllListeners();
				break;
				
			case TweenType.Loop:
				t_ = dir_ == 1 ? 0 : currentParam_.duration;
				transform_.localScale = dir_ == 1 ? from : to;
				completeAction.Invoke();
				break;
				
			case TweenType.PingPong:
				// PingPong holds t_ at the end it reached and flips dir_, so the next pass runs
				// back toward the other end.
				t_ = dir_ == 1 ? currentParam_.duration : 0;
				dir_ *= -1;
				completeAction.Invoke();
				break;
			}
			
			if( oneTime ) Destroy( this );
		}
	}
	
	private void delayStart() 
	{
		isRunning_ = true;
	}
	
	private void startTransition()
	{
		// A non-positive delay is stored as 0 and the run starts immediately.
		if( currentParam_.delay <= 0 )
		{
			currentParam_.delay = 0;
			isRunning_ = true;
		}
		else
		{
			Invoke( "delayStart", currentParam_.delay );
		}
	}

	public void playForward()
	{
		start();
	}

	public void playReverse()
	{
		start( false );
	}

	public void start( bool forward = true, int trIndex = -1 )
	{
		if( trIndex == -1 || trIndex >= transitionParams.Length )
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
		}
		else
		{
			currentParam_ = transitionParams[trIndex];
		}
		
		// Reverse runs start t_ at the duration and count down toward zero.
		t_ = forward == false ? currentParam_.duration : 0;
		dir_ = forward == false ? -1 : 1;
		
		startTransition();
	}
	
	public void resetPositionToBegin()
	{ 
		transform_.localScale = from;
	}
	
	public void resetPositionToEnd()
	{ 
		transform_.localScale = to;	
	}
}
