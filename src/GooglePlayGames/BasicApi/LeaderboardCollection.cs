/*
 * Enumerates leaderboard collections, Public and Social, numbered from one.
 */
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }
}
