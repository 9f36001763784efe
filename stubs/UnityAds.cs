// Stand-in for the Unity Ads service, not its SDK: no ad is fetched; an ad is always ready and
// showing one prints it.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Engine.Show("[ad] Unity ad");
    }
}
