/*
 * Flies an enemy aircraft toward the player and decides when its cannon fires, with one coroutine
 * per MovementType started by name from startMovement. Straight, StraightToLeft, StraightToRight,
 * UpDown and LeftRight advance along transform.forward each frame while distanceCoroutine writes
 * currentDistance and calls planeFire once. currentDistance is shared between the two, and starts
 * at 9999 so nothing triggers before the first measurement. Helicopter_Circle closes in, fires,
 * then orbits the player forever; PlaneRotate fires, circles for a random time, stops firing and
 * flies on. Awake must run before startMovement, since it caches player and center.
 */
using UnityEngine;
using System.Collections;

public class GenericMovementScript : MonoBehaviour {
    public enum MovementType
    {
        Straight,
        StraightToLeft,
        StraightToRight,
        Helicopter_Circle,
        UpDown,
        LeftRight, 
        PlaneRotate
    };
    public GenericCannonScript cannon;
    public Vector3 axis = Vector3.up;
    public float radius = 2.0f;
    public float radiusSpeed = 0.5f;
    public float rotationSpeed = 30.0f;
    public bool isCopter;
    public GameObject jetBody;
    /// <summary>
    /// Bounds in seconds for the PlaneRotate orbit phase, drawn once per startMovement.
    /// </summary>
    private const float MIN_SPIN_TIME = 5.0f;
    private const float MAX_SPIN_TIME = 8.0f;
    public MovementType Movement;
    private GameObject player;
    public float movementSpeed;
    public float circleSpeed;
    public float copterStopDistance; 
    public float fireDistance;
    public float upDownOffset;
    public float upDownTime;
    public float leftRightOffset;
    public float leftRightTime;
    static public event System.Action<MovementType> OnStartFiring;
    private int movementId;
    private float currentDistance;
    private bool hasRotated;
    private int startShots;
    private Transform center;
    public Vector3 desiredPosition;
    private float spinTime;
    private float rotationTimer;

    void Awake()
    {
        player = Methods.getPlayer();
        center = player.transform;
    }

    public void startMovement()
    {
        spinTime = Random.Range(MIN_SPIN_TIME, MAX_SPIN_TIME);
        // Sentinel far above any fire distance, so a fresh pass cannot fire before a real
        // measurement.
        currentDistance = 9999.0f;

        // Overrides the inspector value for every plain plane pattern; PlaneRotate and copters
        // keep their own fireDistance.
        if ( Movement != MovementType.PlaneRotate && !isCopter )
        {
            fireDistance = 80.0f;
        }

        // Coroutines are started by string name so resetWrapSettings can stop and restart them by
        // the same name.
        switch (Movement)
        {
            case MovementType.Straight:
                StartCoroutine("straightCoroutine");
                break;
            case MovementType.StraightToLeft:
                StartCoroutine("straightToLeftCoroutine");
                break;
            case MovementType.StraightToRight:
                StartCoroutine("straightToRightCoroutine");
                break;
            case MovementType.Helicopter_Circle:
                StartCoroutine("circleCoroutine");
                break;
            case MovementType.UpDown:
                StartCoroutine("upDownCoroutine");
                break;
            case MovementType.LeftRight:
                StartCoroutine("leftRightCoroutine");
                break;
            case MovementType.PlaneRotate:
                StartCoroutine("planeCircleCoroutine");
                break;
        }
    }

    private MovementType getRandomMovement()
    {
        // The integer overload excludes 10, giving 0 to 9: six of ten values give PlaneRotate
        // (60%), and each other listed type gets 10%.
        int mov = Random.Range(0, 10);
        switch (mov)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                return MovementType.PlaneRotate;
            case 6:
                return MovementType.LeftRight;
            case 7:
                return MovementType.StraightToLeft;
            case 8:
                return MovementType.UpDown;
            case 9:
                return MovementType.StraightToRight;
            default:
                return MovementType.Straight;
        }
    }

    IEnumerator distanceCoroutine()
    {
        while (true)
        {
            // Only the z gap counts, so sideways offset is ignored; e.g. player z 0 and plane z 95
            // give 95, and firing starts once the plane reaches z 80.
            currentDistance = Mathf.Abs(player.transform.position.z - transform.position.z);

            if (currentDistance <= fireDistance) {
                cannon.planeFire(Movement);
                // Leaving the loop ends this coroutine, so planeFire runs once per start.
                break;
            }

            yield return (new WaitForEndOfFrame());
        }
    }

    IEnumerator straightCoroutine()
    {
        customLookAt();
        StartCoroutine("distanceCoroutine");
        while (true)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            yield return (new WaitForEndOfFrame());
        }
    }

    IEnumerator upDownCoroutine()
    {
        StartCoroutine("distanceCoroutine");
        customLookAt();

        // The tween moves the child jetBody in local space while the root keeps flying forward;
        // e.g. local y 0 with offset 3 ping-pongs between 0 and 3.
        LeanTween.moveLocalY(jetBody, jetBody.transform.localPosition.y + upDownOffset, upDownTime).setLoopPingPong().setEase(LeanTweenType.easeInBack);

        while (true)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            yield return (new WaitForEndOfFrame());
        }

    }

    IEnumerator leftRightCoroutine()
    {
        StartCoroutine("distanceCoroutine");
        customLookAt();

        LeanTween.moveLocalX(jetBody, jetBody.transform.localPosition.x + leftRightOffset, leftRightTime).setLoopPingPong().setEase(LeanTweenType.easeInBack);

        while (true)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            yield return (new WaitForEndOfFrame());
        }

    }

    IEnumerator straightToLeftCoroutine()
    {
        StartCoroutine("distanceCoroutine");
        customLookAt();

        while (true)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;

            // Reads the currentDistance written by distanceCoroutine; hasRotated limits the bank
            // to one tween per pass.
            if ( !hasRotated &&  currentDistance < fireDistance ) 
            {
                hasRotated = true;
                // Tweens to absolute angles over 1 second, replacing the yaw set by customLookAt
                // with a 15 degree yaw and roll; the right-hand version mirrors it with negatives.
                LeanTween.rotate(gameObject, new Vector3(0.0f, 15.0f, 15.0f), 1.0f);
            }

            yield return (new WaitForEndOfFrame());
        }
    }

    IEnumerator straightToRightCoroutine()
    {
        StartCoroutine("distanceCoroutine");
        customLookAt();

        while (true)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;

            if (!hasRotated && currentDistance < fireDistance) 
            {
                hasRotated = true;
                LeanTween.rotate(gameObject, new Vector3(0.0f, -15.0f, -15.0f), 1.0f);
            }

            yield return (new WaitForEndOfFrame());
        }
    }

    IEnumerator circleCoroutine()
    {
        customLookAtCopter();

        while (true)
        {
            // Uses full 3D distance, unlike the z-only check for planes.
            currentDistance = Vector3.Distance(player.transform.position, transform.position);

            if (currentDistance <= copterStopDistance)
            {
                cannon.hcFire();

                customLookAtCopter();

                // This loop never exits, so a copter orbits the player about world up at
                // circleSpeed degrees per second until the object is stopped.
                while (true)
                {
                    transform.RotateAround(player.transform.position, Vector3.up, circleSpeed * Time.deltaTime);
                    yield return (new WaitForEndOfFrame());
                }
            }

            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            currentDistance = Vector3.Distance(player.transform.position, transform.position);

            yield return (new WaitForEndOfFrame());
        }
    }

    IEnumerator planeCircleCoroutine()
    {
        // Measured before the loop so the first fire check uses a real distance instead of the
        // 9999 sentinel.
        currentDistance = Vector3.Distance(player.transform.position, transform.position);

        // Heading is the direct line to the player turned 10 degrees in yaw.
        customLookAt(10.0f);

        while (true)
        {
            if (currentDistance <= fireDistance)
            {
                cannon.planeFire(Movement);
                break;
            }

            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            currentDistance = Vector3.Distance(player.transform.position, transform.position);

            yield return (new WaitForEndOfFrame());
        }

        while (true)
        {
            // Orbit phase: runs until rotationTimer reaches the spinTime chosen in startMovement,
            // then stops firing.
            if (rotationTimer >= spinTime)
            {
                cannon.stopFire();
                break;
            }

            rotationTimer += Time.deltaTime;

            // The negative sign sets the direction; with axis up and speed 30 the plane moves 30
            // degrees per second the other way round center.
            transform.RotateAround(center.position, axis, -rotationSpeed * Time.deltaTime);

            // The angle is taken from world x and z, measured around the world origin rather than
            // center; e.g. position (0, y, 10) gives 90, so yaw becomes -90.
            float thisAngle = Mathf.Atan2(transform.position.z, transform.position.x) * 180 / Mathf.PI;

            transform.localEulerAngles = new Vector3(0.0f, -thisAngle, 0.0f);

            // The target lies on a circle of the given radius around center, in the plane's
            // current direction; MoveTowards moves at most radiusSpeed per second, e.g. from 10
            // units out with radius 2 it closes 0.5 units each second.
            desiredPosition = (transform.position - center.position).normalized * radius + center.position;
            transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * radiusSpeed);

            yield return (new WaitForEndOfFrame());
        }

        // Final phase: after the orbit the plane flies straight on forever.
        while (true)
        {
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            yield return (new WaitForEndOfFrame());
        }
    }

    private void customLookAt()
    {
        transform.LookAt(player.transform.position);
        // Keeps only yaw, so planes stay level whatever the height difference.
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }

    private void customLookAt(float offset)
    {
        transform.LookAt(player.transform.position);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + offset, 0);
    }

    private void customLookAtCopter()
    {
        transform.LookAt(player.transform.position);
        // Keeps pitch as well, so a copter climbs or descends straight at the player.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
    }

    public void resetMovement()
    {
        // Clears the per-pass state without starting any coroutine; startMovement or
        // resetWrapSettings must follow for motion to resume.
        rotationTimer = 0;
        hasRotated = false;
        customLookAt();

        currentDistance = 9999.0f;
    }

    public void resetWrapSettings()
    {
        rotationTimer = 0;
        hasRotated = false;
        currentDistance = 9999.0f;

        // distanceCoroutine ends after firing, so the distance-based patterns need a fresh watcher
        // for the next pass.
        if (Movement != MovementType.Helicopter_Circle && Movement != MovementType.PlaneRotate)
        {
            StartCoroutine("distanceCoroutine");
        }

        if (Movement == MovementType.PlaneRotate)
        {
            // Stopping first keeps two copies of the PlaneRotate sequence from running at once.
            StopCoroutine("planeCircleCoroutine");
            StartCoroutine("planeCircleCoroutine");
        }

        else
        {
            customLookAt();

        }
    }


}
