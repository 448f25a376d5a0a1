/*
 * Moves the object through the children of source, either as one smooth path or as separate tweens
 * from child to child. In path mode, MoveToNextPoint builds the path array and sets isOnPath.
 * After that, Update moves the object along the path each frame. In waypoint mode, each iTween
 * tween calls Move again when it completes, so the coroutine runs once per child. When the last
 * child is passed, the object either starts over after delay or, if it has a copter, tells the
 * copter to start firing.
 */
using UnityEngine;
using System.Collections;

public class RandomMovement : MonoBehaviour 
{		
	public float time = 3f;
	public float delay = 1f;
	public bool isFirstTime=true;

	public bool started=true;
	public GameObject source;
	public bool loop=false;
	public int i;
	public bool useSourceAsPath;

	public bool rotateWithPath;
	public float rotationOffset;

	private bool isOnPath;
	private float currentPathPercentage;
	private Transform[] path;
	private int pathSize;
	private float lastAngle;

	public iTween.EaseType EaseType= iTween.EaseType.linear;
	public bool startFromFirstPoint=true;
	public float rotationTolerance = 180f;

	public EnemyCopterScript copter;

	// Use this for initialization
	void Start () {
		// With i at 0, this makes waypoint mode begin at the second child (index 1). Because i is
		// no longer 0, that first move also waits for delay.
		if(startFromFirstPoint)
		{
			i++;
		}

		Move();
		// TIP: We don't need a loop as we call Move() in itween completed event
	}

	// Update is called once per frame
	void Update () 
	{
		if(isOnPath)
		{
			if(currentPathPercentage<=1)
			{
				// Each frame adds deltaTime/time, so the whole path takes time seconds. With time
				// 3 at 60 fps, each frame adds about 0.0056.
				currentPathPercentage+=(1)/time*Time.deltaTime;
				iTween.PutOnPath(gameObject,path,currentPathPercentage);

				if(rotateWithPath)
				{
				}
				// Sets the x scale to -1 for the first half of the path and to 1 for the second
				// half.
				if (currentPathPercentage <= .5)
				{
					gameObject.transform.localScale = new Vector3(-1, 1, 1);
				}
				else
					if (currentPathPercentage <= 1f && currentPathPercentage >= .5)
					{
						gameObject.transform.localScale = new Vector3(1, 1, 1);

					}
			}
			else
			{
				// Setting the percentage back to 0 restarts the path. In loop mode the path ends
				// on the first child again, so the restart is seamless.
				if(loop)
				{
					currentPathPercentage=0;
				}
				else
				{
					gameObject.SendMessage("AnimationEnded");
					isOnPath=false;
				}

			}
		}				
	}

	private void calculateStartingRotation()
	{
	}

	public void Move()
		{
		StartCoroutine(MoveToNextPoint());
	}

	private IEnumerator MoveToNextPoint()
		
	{
		if(useSourceAsPath)
		{
			if(loop)
			{
				// In loop mode one extra slot holds child 0 a second time, so the path closes back
				// on its start.
				pathSize=source.transform.childCount+1;
				path=new Transform[pathSize];
			}
			else
			{
				pathSize=source.transform.childCount;
				path=new Transform[pathSize];
			}

			for(int i=0;i<source.transform.childCount;i++)
			{
				path[i]=source.transform.GetChild(i);
			}

			if(loop)
			{
				path[source.transform.childCount]=source.transform.GetChild(0);
			}

			this.calculateStartingRotation();
			isOnPath=true;
		}
		else
		{
			// Moves to child i, then advances i. The "oncomplete" callback calls Move again, so
			// the children are visited in order.
			if(i<source.transform.childCount)
			{					
				if(i!=0)
				{
					yield return new WaitForSeconds(delay);
				}

			yield return new WaitForFixedUpdate();


			Hashtable hash = new Hashtable();
			hash.Add("position", source.transform.GetChild(i).position);
			hash.Add("time", time);
			hash.Add("easetype", EaseType);
			hash.Add("oncomplete", "Move");
			hash.Add("islocal", true);
			iTween.MoveTo(this.gameObject, hash);
			i++;
		}
		else
		{
			// Reached only after the last child. With loop set, it waits for delay and restarts
			// from child 0.
			if(loop)
			{
				yield return new WaitForSeconds(delay);				
				i=0;
				Move();
			}
			else
			{
				if (this.copter != null)
				{
					copter.OnStartingFire();
				}
			}
		}
		}				
	}
}
