using UnityEngine;
using admob;

public class AddScene : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Only a banner unit id is given here; the interstitial id is left empty.
        Admob.Instance().initAdmob("ca-app-pub-0000000000000000/0000000000", "");
        Admob.Instance().setTesting(false);
        showBanner();
    }

    private void showBanner()
    {
        // The banner is anchored bottom centre and looked up by the name "defaultBanner".
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 5, "defaultBanner");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
