using UnityEngine;
using admob;

/// <summary>
/// Tries to show one interstitial as the scene starts; Update adds nothing.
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
        // The interstitial is shown only if it is already ready at this check.
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
