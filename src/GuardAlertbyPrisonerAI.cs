/*
 * Added by StickManSpawnManager to an enemy whose level marker asks for it. When that enemy is hit
 * and shouldReportGuard is set, it reports to the guards whose id is in guardIDs: they are alerted
 * and chase the player. targetCellposition is kept from the level data; nothing here reads it.
 */
using System;
using UnityEngine;

public class GuardAlertbyPrisonerAI : MonoBehaviour
{
    public int id;
    public int[] guardIDs = new int[0];
    public bool shouldReportGuard;
    public Transform targetCellposition;

    public void SetupHitCallBack(HealthController health)
    {
        health.onHit += OnHit;
    }

    void OnHit(GameObject hitObject)
    {
        if (!shouldReportGuard)
        {
            return;
        }
        foreach (GuardAlertbyPrisonerAI guard in FindObjectsOfType<GuardAlertbyPrisonerAI>())
        {
            if (guard != this && Array.IndexOf(guardIDs, guard.id) >= 0)
            {
                AIController ai = guard.GetComponent<AIController>();
                ai.AttractEnemy();
                ai.isNeedToChase = true;
            }
        }
    }
}
