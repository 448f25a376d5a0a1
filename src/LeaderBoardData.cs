/*
 * Public array of RankData rows for a leaderboard display.
 */
using UnityEngine;

public class LeaderBoardData : MonoBehaviour
{


    public RankData[] dataRows;
}
