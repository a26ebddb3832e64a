/*
 * Supplies an email, an access token, and an authorization code and ID token requested for a given
 * server client ID.
 */
using System.Runtime.CompilerServices;

namespace GooglePlayGames
{
    internal interface TokenClient
    {
        string GetEmail();

        string GetAccessToken();

        string GetAuthorizationCode(string serverClientId);

        string GetIdToken(string serverClientId);
    }
}
