// Stand-in for the Google Play Games plug-in's signed-in player: sign-in is local and succeeds
// unless a test's own call refuses it.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class LocalPlayer : ILocalUser
    {
        /// <summary>
        /// Set only by a test, to make sign-in fail.
        /// </summary>
        public static bool refuseSignIn;

        internal bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = !refuseSignIn;
            callback(authenticated);
        }
    }
}
