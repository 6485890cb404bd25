/*
 * Passes authentication, achievement unlocks at full progress and leaderboard scores to Unity's
 * Social API, ignoring each callback's success flag.
 */
using UnityEngine;

public class GooglePlaygameScript : MonoBehaviour
{
    void Start()
    {
        Social.localUser.Authenticate((bool success) => { });
    }
    public void UnlockAchievement(string id)
    {
        Social.ReportProgress(id, 100.0f, (bool success) => { });
    }
    public void AddScoreToLeaderBoard(string id, int score)
    {
        Social.ReportScore(score, id, (bool success) => { });
    }
}
