using System;
using System.IO;
using System.Linq;
using System.Threading;
using admob;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each job through the example's scenes, driven by the player's commands. Static fields outlive
/// scenes, so the tests share one class and run one after another.
/// </summary>
public class GameTests
{
    string prefsFile;

    void Start(string prefs = "", int scene = 0)
    {
        prefsFile = Path.GetTempFileName();
        File.WriteAllText(prefsFile, prefs);
        PlayerPrefs.Open(prefsFile);
        Engine.quit = false;
        Application.offline = false;
        Game.Load(scene);
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands) Game.Do(command);
    }

    static bool Shown(string name) => Game.Find(name).activeSelf;
    static string Text(string name) => Game.Find(name).GetComponentInChildren<Text>().text;
    static string Sprite(string name) => Game.Find(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void HomeShowsCoinsAndOpensScenes()
    {
        Start("PLAYERSCORE=1234");
        Assert.Equal("1234", Text("Score"));
        Start();
        Assert.Equal("10000", Text("Score"));
        Do("click PlayBot");
        Assert.Equal(0, Game.scene);
        Do("wait 0.5", "click PlayBot");
        Assert.Equal(1, Game.scene);
        Assert.Contains("PLAYERSCORE=10000", File.ReadAllText(prefsFile));
        Start();
        Do("click Wheel");
        Assert.Equal(3, Game.scene);
    }

    [Fact]
    public void LobbyFillsUpOnlineAndClosesOffline()
    {
        Start();
        Do("wait 1", "click Online");
        Assert.Matches("^Online  Player  [1-8] / 8  Joining$", Text("PlayerJoin"));
        for (int i = 0; i < 600 && Game.scene == 0; i++) Do("wait 1");
        Assert.Equal(4, Game.scene);

        Start();
        Do("wait 1", "click Online", "net off", "wait 5");
        Assert.True(Shown("FakeMultiPanel"));
        Assert.False(Shown("PlayerJoin"));
        Do("wait 2");
        Assert.False(Shown("FakeMultiPanel"));
        Assert.True(Shown("NoNetworkPanel"));

        Start();
        Do("wait 1", "click Online", "click Cancel");
        Assert.False(Shown("FakeMultiPanel"));
        Do("click Online", "pause");
        Assert.False(Shown("FakeMultiPanel"));
        Assert.True(Shown("NoNetworkPanel"));
    }

    [Fact]
    public void FriendsToastFadesAndEscapeQuitsOnlyFromHome()
    {
        Start();
        Do("click Friends", "wait 1.8");
        Assert.True(Shown("Toast"));
        Do("wait 0.3");
        Assert.False(Shown("Toast"));
        Do("click Online", "key Escape", "click Cancel", "click Avatar", "key Escape");
        Assert.False(Engine.quit);
        Do("click Back", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ProfileSavesAvatarAndName()
    {
        Start();
        Do("wait 1", "click Avatar", "click 2", "type Name Ann Lee", "click Save");
        Assert.False(Shown("UserInfoPanel"));
        PlayerPrefs.Open(prefsFile);
        Game.Load(0);
        Assert.Equal("Ann Lee", Text("Avatar"));
        Assert.Equal("avatar2", Sprite("Avatar"));
        Do("wait 1", "click Avatar", "click 1", "type Name  ", "click Save");
        Assert.Equal("Ann Lee", Text("Avatar"));
        Assert.Equal("avatar1", Sprite("Avatar"));
        Game.Load(0);
        Do("wait 1", "click Avatar", "click Save");
        Assert.Equal("avatar1", Sprite("Avatar"));
    }

    [Fact]
    public void LevelSelectionUnlocksUpToTheSavedLevel()
    {
        Start("PLAYERMAXLEVEL=2");
        Do("click PlayBot", "wait 0.5", "click PlayBot");
        Assert.Equal("level0 level1 level2 locked locked locked", string.Join(" ", Enumerable.Range(0, 6).Select(i => Sprite(i.ToString()))));
        Do("click 3");
        Assert.False(Shown("PlayerChoosePanel"));
        Do("click 1", "click 2");
        Assert.Equal(1, HomeScript._level);
        Assert.True(Shown("PlayerChoosePanel"));
        Assert.Equal("playerChoose", Game.Find("PlayerChoosePanel").GetComponent<Animator>().trigger);
        Do("click Back");
        Assert.Equal(0, Game.scene);
    }

    [Fact]
    public void SeatsAndStakeTakeTheCoins()
    {
        Start("PLAYERSCORE=400");
        Do("wait 1", "click PlayBot", "click 0", "click Go");
        Assert.True(Shown("NotEnough"));
        Assert.Equal(400, HomeScript._scroe);

        Start("PLAYERSCORE=100000");
        Do("wait 1", "click PlayBot", "click 0");
        Assert.True(Shown("UnlockLevel"));
        Do("click Seats6");
        Assert.False(Shown("UnlockLevel"));
        Assert.Equal(Color.gray, Game.Find("Seats6").GetComponent<Image>().color);
        Assert.Equal(Color.white, Game.Find("Seats8").GetComponent<Image>().color);
        for (int i = 0; i < 12; i++) Do("click Plus");
        Assert.Equal("5000", Text("Bet"));
        for (int i = 0; i < 12; i++) Do("click Minus");
        Assert.Equal("500", Text("Bet"));

        Start("PLAYERSCORE=1200");
        Do("wait 1", "click PlayBot", "click 0", "click Plus", "click Plus", "click Plus");
        Assert.Equal("1000", Text("Bet"));
        Do("click Go");
        Assert.Equal(2, Game.scene);
        Assert.Equal(200, HomeScript._scroe);
        Assert.Contains("PLAYERSCORE=200", File.ReadAllText(prefsFile));
    }

    [Fact]
    public void ChestGivesAFreeSpinAfterTheWait()
    {
        Start("", 3);
        Assert.Equal("Ulala... Free  Spin", Text("Timer"));
        Start("LastChestOpen=" + (DateTime.Now.Ticks - 6_800 * TimeSpan.TicksPerMillisecond), 3);
        Assert.Equal("bet1", Sprite("Turn"));
        Assert.False(Chest.isFreeSpin);
        Thread.Sleep(400);
        Do("wait 0.1");
        Assert.Equal("free", Sprite("Turn"));
        Assert.True(Chest.isFreeSpin);
        Assert.Equal("Ulala... Free  Spin", Text("Timer"));

        Do("click Turn");
        Assert.Equal("bet1", Sprite("Turn"));
        Assert.Matches("^Time Left : 0h  00m  0[67]s$", Text("Timer"));
        Assert.False(Chest.isFreeSpin);
        Game.Load(3);
        Assert.Equal("bet1", Sprite("Turn"));
    }

    [Fact]
    public void LasersStandAtTheMidpoints()
    {
        Start("", 2);
        Do("pass 0,0 4,2 6,6 2,2 8,4 10,10", "wait 0.05");
        Assert.False(Game.Find("LaserA0").GetComponent<BoxCollider2D>().enabled);
        Do("wait 0.1");
        var midpoints = new[] { new Vector3(2, 1, 0), new Vector3(5, 4, 0), new Vector3(6, 6, 0), new Vector3(9, 7, 0) };
        Assert.Equal(midpoints, Enumerable.Range(0, 4).Select(i => Game.Find("LaserA" + i).transform.position));
        Assert.All(Enumerable.Range(0, 4), i => Assert.True(Game.Find("LaserA" + i).GetComponent<BoxCollider2D>().enabled));
        Assert.Equal(default, Game.Find("LaserB0").transform.position);
        Do("wait 0.1");
        Assert.Equal(midpoints, Enumerable.Range(0, 4).Select(i => Game.Find("LaserB" + i).transform.position));
        Assert.False(Game.Find("LaserB0").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void HitsAreRecorded()
    {
        Start("", 2);
        Do("hit Player Wall", "hit Player Laser");
        Assert.Equal("Wall", ColliderScript.tagName);
        Do("hit Laser Player");
        Assert.Equal("Player", laserColliderScript.tagNm);
    }

    [Fact]
    public void ShakeScalesThePanelThenRestoresIt()
    {
        Start("", 2);
        Do("shake 0.5 0.5", "wait 0.2");
        var scale = Game.Find("BackPanel").GetComponent<RectTransform>().localScale;
        Assert.InRange(scale.x, 1.1f, 2f);
        Assert.InRange(scale.y, 1.1f, 2f);
        Do("wait 0.4");
        Assert.Equal(new Vector3(1, 1, 1), Game.Find("BackPanel").transform.localScale);
    }

    [Fact]
    public void DragThresholdFollowsScreenDensity()
    {
        Screen.dpi = 300;
        Start();
        Screen.dpi = 0;
        Assert.Equal(60, Game.Find("EventSystem").GetComponent<EventSystem>().pixelDragThreshold);
    }

    [Fact]
    public void LobbyShowsFakeNames()
    {
        ReadTextTest.ll = 0;
        Start();
        Do("wait 1", "click Online", "wait 0.5");
        Assert.Equal("Zoe", Text("FakeName"));
    }

    [Fact]
    public void AdsShowBannerAtHomeAndInterstitialInGame()
    {
        Start();
        Assert.Equal("banner Banner BOTTOM_CENTER 5 defaultBanner", Admob.Instance().shown.Last());
        int count = Admob.Instance().shown.Count;
        Start("", 2);
        Do("wait 1");
        Assert.Equal("interstitial ca-app-pub-3940256099942544/6300978111 (test)", Admob.Instance().shown.Skip(count).Single());
    }
}
