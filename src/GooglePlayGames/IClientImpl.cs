/*
 * Factory that creates the platform configuration and token client used by Play Games.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient();
    }
}
