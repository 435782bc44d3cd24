// Stand-in for the Play Games plug-in, not the plug-in: there is no Play Games service on this
// machine, so activating it only makes it the platform that Social names.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        public static void Activate()
        {
            UnityEngine.Debug.Log("Play Games is the social platform");
        }
    }
}
