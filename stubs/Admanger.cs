// Stand-in for the ad service: it keeps whether the banner shows and whether a full-screen ad is
// loaded, and prints when that changes.
using UnityEngine;

public class Admanger : MonoBehaviour
{
    public bool banner, fullLoaded;

    public void loadfullad() { if (!fullLoaded) print("full-screen ad loaded"); fullLoaded = true; }
    public void fulladsSHow() { if (fullLoaded) print("full-screen ad shown"); }
    public void Destoryfullad() { if (fullLoaded) print("full-screen ad destroyed"); fullLoaded = false; }
    public void bannerSHOW() { if (!banner) print("banner shown"); banner = true; }
    public void HideBaner() { if (banner) print("banner hidden"); banner = false; }
}
