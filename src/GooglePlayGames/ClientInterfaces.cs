/*
 * Declares two internal interfaces. A platform implementation builds the platform configuration
 * and per-player token clients, and fetches player stats through a native API client pointer. A
 * token client supplies the access token, email (directly or through a callback) and id token, and
 * accepts a rationale string.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;
    using System;

    internal interface IClientImpl
    {
        // Methods
        PlatformConfiguration CreatePlatformConfiguration();
        TokenClient CreateTokenClient(string playerId, bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }

    internal interface TokenClient
    {
        // Methods
        string GetAccessToken();
        string GetEmail();
        void GetEmail(Action<CommonStatusCodes, string> callback);
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);
        void SetRationale(string rationale);
    }
}
