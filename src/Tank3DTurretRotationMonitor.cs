/*
 * Tracks whether the player has learned to rotate the turret, first left and then right. It sums
 * angles from the joystick turn events, raising OnLeftDone once the left total drops below -0.25.
 * Right turns count only after that, and OnRightDone fires once their total exceeds 0.25.
 */
using UnityEngine;
using System;

public class Tank3DTurretRotationMonitor : MonoBehaviour
{

    #region fields
    /// <summary>
    /// Starting with empty delegates lets them be invoked without null checks.
    /// </summary>
    public static Action OnLeftDone = delegate { };
    public static Action OnRightDone = delegate { };
    
    private float LearnThreshold = 0.25f;

    private float Left;
    private float Right;

    private bool IsLeftDone;
    private bool IsRightDone;

    #endregion

    #region initialization
    void OnEnable()
    {
        SingleJoyStickController.OnTurnTurretLeft += OnTurnTurretLeft;
        SingleJoyStickController.OnTurnTurretRight += OnTurnTurretRight;
    }

    void OnDisable()
    {
        SingleJoyStickController.OnTurnTurretLeft -= OnTurnTurretLeft;
        SingleJoyStickController.OnTurnTurretRight -= OnTurnTurretRight;
    }


    // Use this for initialization
    void Start()
    {

    }

    #endregion
    #region update
    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    #region method

    private void OnTurnTurretLeft(float angle)
    {
        if(IsLeftDone)
        {
            return;
        }
        
        Left += angle;
        if(Left < -1 * LearnThreshold)
        {
            IsLeftDone = true;
            // The right total restarts here, so only turns made after the left step count; for
            // example, right angles 0.1 then 0.2 reach 0.3 and finish.
            Right = 0;
            OnLeftDone();
        }


    }

    private void OnTurnTurretRight(float angle)
    {
        if(!IsLeftDone || IsRightDone)
        {
            return;
        }
        
        Right += angle;
        if(Right > LearnThreshold)
        {
            IsRightDone = true;
            OnRightDone();
        }
    }
    #endregion
}
