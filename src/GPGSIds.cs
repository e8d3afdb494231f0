/// <summary>
/// Holds achievement and leaderboard identifiers as named string constants, so callers refer to
/// each one by name instead of by literal. Eleven are achievements and two are leaderboards.
/// Because they are const, the compiler copies each value into every place that uses it, so
/// changing one means rebuilding those callers too.
/// </summary>
public static class GPGSIds
{
    public const string achievement_penalty_expert = "ACHIEVEMENT_PENALTY_EXPERT_ID";
    public const string achievement_star_striker = "ACHIEVEMENT_STAR_STRIKER_ID";
    public const string achievement_striker = "ACHIEVEMENT_STRIKER_ID";
    public const string achievement_legendary_player = "ACHIEVEMENT_LEGENDARY_PLAYER_ID";
    public const string leaderboard_league = "LEADERBOARD_LEAGUE_ID";
    public const string achievement_elite_player = "ACHIEVEMENT_ELITE_PLAYER_ID";
    public const string leaderboard_world_cup = "LEADERBOARD_WORLD_CUP_ID";
    public const string achievement_trainee = "ACHIEVEMENT_TRAINEE_ID";
    public const string achievement_cup_winner = "ACHIEVEMENT_CUP_WINNER_ID";
    public const string achievement_newbie = "ACHIEVEMENT_NEWBIE_ID";
    public const string achievement_budding_keeper = "ACHIEVEMENT_BUDDING_KEEPER_ID";
    public const string achievement_super_coach = "ACHIEVEMENT_SUPER_COACH_ID";
    public const string achievement_super_goalie = "ACHIEVEMENT_SUPER_GOALIE_ID";
}
