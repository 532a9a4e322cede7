using UnityEngine;
using admob;

/// <summary>
/// Shows one interstitial as soon as it has loaded: at the start if it is ready by then, else from Update.
/// </summary>
public class Interestial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Admob.Instance().initAdmob("", "ca-app-pub-3940256099942544/6300978111");
        // Test mode is on here, while the banner scene turns it off.
        Admob.Instance().setTesting(true);
        Admob.Instance().loadInterstitial();
        // Shown here if it is already ready; else Update shows it once it has loaded.
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }
}
