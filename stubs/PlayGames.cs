// Stand-in for the Play Games sign-in plug-in (namespace Prime31): there is no sign-in service here.
// authenticate signs the local player in at once, by raising authenticationSucceededEvent.
using System;
using UnityEngine;

namespace Prime31
{
    public static class GPGManager
    {
        public static event Action<string> authenticationSucceededEvent;

        public static event Action<string> authenticationFailedEvent;

        public static event Action userSignedOutEvent;

        internal static void SignedIn(string playerId) => authenticationSucceededEvent?.Invoke(playerId);
    }

    public static class PlayGameServices
    {
        public static void authenticate() => GPGManager.SignedIn("local player");
    }

    public class GPGSnapshot { }

    public static class Utils
    {
        public static void logObject(object obj) => Debug.Log(obj);
    }
}
