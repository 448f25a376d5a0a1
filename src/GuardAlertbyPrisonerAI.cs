/*
 * After SetupHitCallBack subscribes to a HealthController's onHit, each hit with shouldReportGuard
 * set does the following. It finds every GuardAlertbyPrisonerAI in the scene whose id is listed in
 * guardIDs, and sets isAlert and isNeedToChase on its AIController.
 */
using UnityEngine;

public class GuardAlertbyPrisonerAI : MonoBehaviour
{
    public int id;
    public int[] guardIDs;
    public bool shouldReportGuard;
    public Transform targetCellposition;

    public void SetupHitCallBack(HealthController health)
    {
        // Each call adds one more subscription, so two calls run the alert twice per hit.
        health.onHit += OnPrisonerHit;
    }

    void OnPrisonerHit(GameObject prisoner)
    {
        if (!shouldReportGuard)
            return;

        GuardAlertbyPrisonerAI[] guards = FindObjectsOfType<GuardAlertbyPrisonerAI>();
        foreach (GuardAlertbyPrisonerAI guard in guards)
        {
            if (System.Array.IndexOf(guardIDs, guard.id) >= 0)
            {
                AIController guardAI = guard.GetComponent<AIController>();
                guardAI.isAlert = true;
                guardAI.isNeedToChase = true;
            }
        }
    }
}
