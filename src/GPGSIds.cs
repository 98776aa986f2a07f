/// <summary>
/// Holds one string constant for a leaderboard id, named high_score.
/// </summary>
public static class GPGSIds {
    public const string leaderboard_high_score = "LEADERBOARD_ID_PLACEHOLDER";
}
