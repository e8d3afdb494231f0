/*
 * Leaderboard collection choice, public or social; zero, the default, has no name.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }
}
