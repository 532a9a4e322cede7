/*
 * Runs the home menu: it loads the saved max level and score from PlayerPrefs at start, saves the
 * score again before each scene change, and simulates an online lobby that fills up.
 * FakeOnlineMultiplayer opens the lobby panel. While the panel is open, Update runs join and leave
 * timers that raise or lower a player count until it reaches 8. After a short wait, and only if
 * InternetChecker reports a connection, scene 4 loads. More than 5 seconds offline with the panel
 * open, or any app pause, closes the lobby and shows the no-network panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HomeScript : MonoBehaviour
{
    /// <summary>
    /// Simulated lobby size; it is clamped to at most 8, and to at least 1 whenever it is shown
    /// while online.
    /// </summary>
    int PlayerCount = 1;



    /// <summary>
    /// PlayerPrefs keys for the saved score and the saved max level; they are static so other
    /// scripts can read them.
    /// </summary>
    public static string playerScore = "PLAYERSCORE";
    public static string playerMaxLevel = "PLAYERMAXLEVEL";
    public static int _level;

    public static int MaxLevel;
    /// <summary>
    /// The starting score of 10000 is also the value used when no saved score exists.
    /// </summary>
    public static int _scroe = 10000;
    public Text scoreText;
    public GameObject FakeMultiPanel;
    public GameObject AvatarPanel;
    public Text playerJoinText;
    /// <summary>
    /// Each timer counts up from Time.deltaTime in Update and is reset by the code that reacts to
    /// it.
    /// </summary>
    float JoinTimer, LeaveTimer, ClosedTimer, OfflineTimer, AvatarTimer;

    float JoinDelay, LeaveDelay;

    public GameObject CancelBtn, NoNetworkPanel;

    private bool paused = true;
    public static bool isPaused = false;

    public GameObject Toast;
    float ToastTimer;
    bool isToast;
    public Button AvatarButton;
    public Button PlayBotButton;
    public Button OnlinePlayerButton;
    private void Awake()
    {


         
        // Update turns these buttons back on once AvatarTimer passes 0.5 s, so no menu press is
        // taken in the first half second.
        AvatarButton.interactable = false;
        PlayBotButton.interactable = false;
        OnlinePlayerButton.interactable = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes its upper bound: the count starts at 1 to 6, the first
        // join comes after 0 to 7 s and the first leave after 10 to 24 s.
        PlayerCount = Random.Range(1, 7);
        JoinDelay = Random.Range(0, 8);
        LeaveDelay = Random.Range(10, 25);

        if (PlayerPrefs.HasKey(playerMaxLevel))
        {
            MaxLevel = PlayerPrefs.GetInt(playerMaxLevel);
        }
        else
        {
            MaxLevel = 0;
        }



        // Without a saved score the player starts at 10000; that value is only written to
        // PlayerPrefs by Play or SpiningWheel.
        if (PlayerPrefs.HasKey(playerScore))
        {
            _scroe = PlayerPrefs.GetInt(playerScore);
            scoreText.text = _scroe.ToString();
        }
        else
        {
            _scroe = 10000;
            scoreText.text = _scroe.ToString();
        }



    }

    // Update is called once per frame
    void Update()
    {
        AvatarTimer+=Time.deltaTime;
        // AvatarTimer is only ever increased, so once past 0.5 s the buttons are set interactable
        // on every frame.
        if(AvatarTimer>.5f)
        {
            AvatarButton.interactable = true;
            PlayBotButton.interactable = true;
            OnlinePlayerButton.interactable = true;
        }
        ToastTimer += Time.deltaTime;
        // ToastTimer runs all the time; PlayWithFriends resets it to 0, so the toast hides 2 s
        // after it is shown.
        if (ToastTimer>2f&&isToast)
        {
            Toast.SetActive(false);
            isToast = false;
        }

       // Escape quits only from the bare menu; with the lobby or avatar panel open, this line
       // ignores it.
       if(Input.GetKeyDown(KeyCode.Escape)&&!FakeMultiPanel.activeSelf&&!AvatarPanel.activeSelf)
        {
            Application.Quit();
        }

        if (!FakeMultiPanel.activeSelf)
        {
            // Time spent with the lobby closed; FakeOnlineMultiplayer reads it to decide whether
            // to draw a new count.
            ClosedTimer += Time.deltaTime;
        }

        if (FakeMultiPanel.activeSelf)
        {
            ClosedTimer = 0;
            JoinTimer += Time.deltaTime;
            LeaveTimer += Time.deltaTime;

            // Joins come every JoinDelay seconds and leaves every LeaveDelay seconds, and both stop
            // once the lobby is full. A delay of 0 adds another player on the next frame.
            if (JoinTimer >= JoinDelay && PlayerCount != 8)
            {
                PlayerCount++;
               
                JoinDelay = Random.Range(0, 10);
                JoinTimer = 0;
            }

            if (LeaveTimer >= LeaveDelay && PlayerCount != 8)
            {
                PlayerCount--;
               
                LeaveDelay = Random.Range(10, 25);
                LeaveTimer = 0;
            }


            // For example, a count of 7 whose join timer expires becomes 8, which hides the cancel
            // button and starts the wait before scene 4.
            if(PlayerCount>=8)
            {
                PlayerCount=8;
               
                StartCoroutine(GoToFakeNetworkingLevel());
            }


            if (InternetChecker.instance.internetConnectBool)
            {
                // A leave can take the count down to 0; it is raised back to 1 before display.
                if (PlayerCount < 1) PlayerCount = 1;
                playerJoinText.gameObject.SetActive(true);
                playerJoinText.text = "Online  Player  " + PlayerCount + " / 8  Joining";
                OfflineTimer = 0;

            }
            else
            {
                OfflineTimer += Time.deltaTime;
                // Each offline frame starts a WaitNoNetwork check; any online frame resets
                // OfflineTimer, so the panel only closes after more than 5 s offline without a
                // break.
                StartCoroutine(WaitNoNetwork());
                playerJoinText.gameObject.SetActive(false);
            }

            

        }


    }

    public void Play()
    {
         // The score is saved before the scene changes so that the next scene reads the current
         // value.
         PlayerPrefs.SetInt(playerScore, _scroe);
        PlayerPrefs.Save();

        Application.LoadLevel(1);

        
    }

    public void SpiningWheel()
    {
        PlayerPrefs.SetInt(playerScore, _scroe);
        PlayerPrefs.Save();
        Application.LoadLevel(3);
    }

    public void FakeOnlineMultiplayer()
    {
        isPaused = false;
        // The connection is checked again before the panel text below is chosen from
        // internetConnectBool.
        InternetChecker.instance.checkAgain = false;
        InternetChecker.instance.NetCheck();
        FakeMultiPanel.SetActive(true);
        // ClosedTimer counts time with the lobby closed. After 5 s a fresh count is drawn; otherwise
        // the last count carries on.
        if (ClosedTimer>=5)
        {
            PlayerCount = Random.Range(1, 7);
        }

        if (InternetChecker.instance.internetConnectBool)
        {

            if (PlayerCount<1) PlayerCount=1;
            playerJoinText.gameObject.SetActive(true);
            playerJoinText.text = "Online  Player  " + PlayerCount + " / 8  Joining";
        }
        else
        {
            playerJoinText.gameObject.SetActive(false);
        }

        CancelBtn.SetActive(true);

        InternetChecker.instance.canceled = false;

        // When ReadTextTest.ll is below 5000, the ReadTextTest component on the main camera is
        // enabled after 0.1 s through Test.
        if (ReadTextTest.ll < 5000) StartCoroutine(Test());
    }

    public void PlayWithFriends()
    {
        isToast = true;
         ToastTimer = 0;
        Toast.SetActive(true);
    }

    public void CancelButton()
    {

        FakeMultiPanel.SetActive(false);
        // New delays are drawn so the next opening of the lobby starts with fresh timing, while
        // ClosedTimer starts counting in Update.
        JoinDelay = Random.Range(0, 10);
        LeaveDelay = Random.Range(10, 25);
        InternetChecker.instance.checkAgain = false;
        InternetChecker.instance.canceled = true;

    }

    public void CloseNetworkPanel()
    {
        NoNetworkPanel.SetActive(false);
    }

    IEnumerator GoToFakeNetworkingLevel()
    {
        CancelBtn.SetActive(false);
        // Integer Random.Range(2, 3) always returns 2, so this waits 2 s with the cancel button
        // hidden; if the connection drops meanwhile, no scene loads.
        yield return new WaitForSeconds(Random.Range(2, 3));

        if(InternetChecker.instance.internetConnectBool) Application.LoadLevel(4);

    }

    IEnumerator WaitNoNetwork()
    {
        // A zero wait still resumes on a later frame, and the offline check runs then.
        yield return new WaitForSeconds(0);

        if(OfflineTimer>5&&!InternetChecker.instance.internetConnectBool)
        {
            NoNetworkPanel.SetActive(true);
            FakeMultiPanel.SetActive(false);
            // A new count is drawn so that reopening the lobby does not carry on from the old one.
            PlayerCount = Random.Range(1, 7);

            OfflineTimer = 0;
        }
    }

   
    /// <summary>
    /// Unity calls this on both pause and resume, and either way an open lobby is closed and
    /// replaced by the no-network panel.
    /// </summary>
    private void OnApplicationPause(bool Paused)
    {

        isPaused = true;

        Paused = paused;

        if (FakeMultiPanel.activeSelf)
        {

            NoNetworkPanel.SetActive(true);
            FakeMultiPanel.SetActive(false);

            OfflineTimer = 0;
        }
    }



    IEnumerator Test()
    {
        yield return new WaitForSeconds(.1f);
        Camera.main.GetComponent<ReadTextTest>().enabled = true;
    }
}
