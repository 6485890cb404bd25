/// <summary>
/// Holds the string identifiers for the achievements and the high-score leaderboard as constants,
/// so callers share one spelling; the vortex ball, for example, passes achievement_use_vortex to
/// UnlockAchievement. The trailing notes name each entry's in-game counterpart. The region groups
/// the leaderboard identifier with the achievement ones.
/// </summary>
public static class GPGSIds
{
    #region Achievement--------->
    public const string achievement_login = "ACHIEVEMENT_LOGIN_ID"; //Login

    public const string achievement_freeze = "ACHIEVEMENT_FREEZE_ID"; // Freeze
    public const string achievement_remote_explosive_ball = "ACHIEVEMENT_REMOTE_EXPLOSIVE_BALL_ID"; // Remote Ball
    public const string achievement_explosive_ball = "ACHIEVEMENT_EXPLOSIVE_BALL_ID"; // Bomb
    public const string achievement_extermination_ball = "ACHIEVEMENT_EXTERMINATION_BALL_ID"; // Exterminator
    public const string achievement_vortex_ball = "ACHIEVEMENT_VORTEX_BALL_ID"; // Vortex

    public const string achievement_earnstar = "ACHIEVEMENT_EARNSTAR_ID";
    public const string achievement_use_vortex = "ACHIEVEMENT_USE_VORTEX_ID";
    public const string achievement_finish = "ACHIEVEMENT_FINISH_ID"; // bitir
    public const string leaderboard_high_score = "LEADERBOARD_HIGH_SCORE_ID"; // leader 
    #endregion

}
