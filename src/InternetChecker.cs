using System.Collections;
using UnityEngine;

/// <summary>
/// Tells the home screen whether the device is online. After NetCheck it checks again about once a
/// second until the lobby is cancelled, so a connection lost with the lobby open reaches HomeScript.
/// </summary>
public class InternetChecker : MonoBehaviour
{
    public static InternetChecker instance;
    public bool internetConnectBool;
    /// <summary>
    /// True while a check is waiting; HomeScript clears it so that NetCheck starts a new one.
    /// </summary>
    public bool checkAgain;
    public bool canceled;

    private void Awake()
    {
        instance = this;
    }

    public void NetCheck()
    {
        internetConnectBool = Application.internetReachability != NetworkReachability.NotReachable;
        if (!checkAgain) StartCoroutine(CheckAgain());
    }

    IEnumerator CheckAgain()
    {
        checkAgain = true;
        yield return new WaitForSeconds(1);
        checkAgain = false;
        if (!canceled) NetCheck();
    }
}
