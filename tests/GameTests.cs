/*
 * Plays the game as a player would, through lines passed to Program.Play, and checks panels,
 * labels, animator states, the time scale and what analytics and ads received. Each test gets its
 * own instance and so a fresh scene. Static stub state outlives instances, so it is reset in the
 * constructor or, for ad requests, read before a test and compared after.
 */
using Umeng;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        AdControl.Instance.ShowAd = false;
        Analytics.channelId = null;
        GA.userLevel = 0;
        mScene = Program.Load();
    }

    [Fact]
    public void LobbyTakesTapsOnlyAfterItsSlide()
    {
        // Taps made before any time has passed do nothing; after one second the lobby hides and
        // the guide shows.
        Play("left");
        Assert.True(mScene.lobby.activeSelf);
        Play("1 left");
        Assert.False(mScene.lobby.activeSelf);
        Assert.True(mScene.guide.activeInHierarchy);
    }

    [Fact]
    public void GuideOkStartsARoundAtZero()
    {
        Play("1 left slap");
        Assert.True(IsIn(mScene.samurai, "Standby1"));
        Play("ok slap");
        Assert.False(mScene.guide.activeSelf);
        Assert.Equal("0", mScene.scoreLabel.text);
        Assert.True(IsIn(mScene.samurai, "Shanerguang1"));
    }

    [Fact]
    public void SlapsAlternateQueueAndScoreWhenTheyLand()
    {
        Play("1 left ok slap slap slap");
        Assert.True(IsIn(mScene.samurai, "Shanerguang1"));
        Assert.Equal(3, Time.timeScale);
        // Two frames of 0.125 s, each scaled by the time scale of 3 to 0.375 s.
        Play("0.25");
        Assert.True(IsIn(mScene.enemy, "Beishan1"));
        Assert.Equal("1", mScene.scoreLabel.text);
        Play("0.5");
        Assert.True(IsIn(mScene.samurai, "Shanerguang2"));
        Assert.True(IsIn(mScene.enemy, "Beishan2"));
        Play("2");
        Assert.Equal("3", mScene.scoreLabel.text);
        Assert.True(IsIn(mScene.samurai, "Standby1"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RoundEndReportsTheScoreAsksForAnAdAndRestarts()
    {
        int spotRequests = AdControl.Instance.spotRequests;
        // The 29 seconds leave the round running; the next second ends it.
        Play("1 left ok slap 29");
        Assert.False(mScene.endPanel.activeSelf);
        Play("1");
        Assert.True(mScene.endPanel.activeSelf);
        Assert.False(mScene.endText.gameObject.activeSelf);
        // The round's one landed slap reaches analytics as user level 1.
        Assert.Equal(1, GA.userLevel);
        Assert.Equal(spotRequests + 1, AdControl.Instance.spotRequests);
        Play("restart");
        Assert.False(mScene.endPanel.activeSelf);
        Assert.Equal("0", mScene.scoreLabel.text);
        Play("30");
        Assert.True(mScene.endPanel.activeSelf);
    }

    [Fact]
    public void EndTextStaysShownWhenAdsAreServed()
    {
        AdControl.Instance.ShowAd = true;
        Play("1 left ok 30");
        Assert.True(mScene.endPanel.activeSelf);
        Assert.True(mScene.endText.gameObject.activeSelf);
    }

    [Fact]
    public void QuitDialogAsksCancelsAndQuits()
    {
        bool quit = false;
        // Quitting is seen through this event, which the stub's Application.Quit raises.
        Application.quitting += () => quit = true;
        Play("back");
        Assert.Equal("确定要退出游戏吗？", mScene.quitLabel.text);
        Play("cancel");
        Assert.False(mScene.quitPanel.activeSelf);
        Play("back quit");
        Assert.True(quit);
    }

    [Fact]
    public void AnalyticsStartsOnTheFirstFrame()
    {
        Assert.Equal("BaiDu91", Analytics.channelId);
    }

    void Play(string line)
    {
        // The returned report is not used; the tests read the scene instead.
        Program.Play(mScene, line);
    }

    static bool IsIn(Animator animator, string state)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(state);
    }

    private Scene mScene;
}
