// Stand-in for the Google Mobile Ads script that the scenes carry on the object tagged "ads", not
// the Google SDK: it prints the banner and the interstitial it would show or hide.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void showbanner() => Engine.Show("[ad] Google banner shown");
    public void hidebanner() => Engine.Show("[ad] Google banner hidden");
    public void ShowIntersitial() => Engine.Show("[ad] Google interstitial");
}
