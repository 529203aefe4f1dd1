using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TitleFadesInOnItsPhaseAndHidesAdRemovalWhenAdsAreOff()
    {
        using var run = new GameRun(ads: false);
        Assert.NotNull(run.Find("BlackUI(Clone)"));
        // The fade finishes within 1.2 seconds and removes the black overlay.
        run.Do("wait 1.2");
        Assert.Null(run.Find("BlackUI(Clone)"));
        var look = run.Look();
        Assert.Contains("button OpenStage", look);
        Assert.DoesNotContain("button Ad", look);
        Assert.DoesNotContain("button Stage0", look);
        Assert.Contains("[analytics] view Start", run.Log);
    }

    [Fact]
    public void StageSelectUnlocksUpToTheNextStageAndAsksForAnAd()
    {
        using var run = new GameRun(clearStageNo: 1);
        run.Do("press OpenStage", "wait 1.2");
        var look = run.Look();
        Assert.Contains("button Stage2", look);
        // With stage 1 cleared, stages up to 2 open, and stage 3 stays locked with a -- label.
        Assert.Contains("button Stage3 (not interactable)", look);
        Assert.Equal("--", run.Find("Stage3/ButtonText").GetComponent<Text>().text);
        // The label is the stage index plus one.
        Assert.Equal("Case 3", run.Find("Stage2/ButtonText").GetComponent<Text>().text);
        Assert.Contains("[analytics] view StageSelect", run.Log);
        Assert.Contains("[goodad] showRandom", run.Log);
    }

    [Fact]
    public void StageCheckShowsTheCaseAndMissionCancelsAndStarts()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Do("press OpenStage", "wait 1.2", "press Stage1");
        var look = run.Look();
        Assert.Contains("text StageText: <color=#ff0000>Case:02</color>", look);
        Assert.Contains("text MissionText: Find the cloth and the right arm.", look);
        run.Do("press Cancel");
        Assert.Null(run.Find("StageCheckWindow(Clone)"));
        run.Do("press Stage0", "press Ok");
        // The first look line, after its six leading characters, must read 3d, showing that Ok
        // loaded the play scene.
        Assert.Equal("3d", Commands.Run("look").Split('\n')[0].Substring(6));
        Assert.Equal(0, StageManager.GetInstance().GetSelectedStage());
    }

    [Fact]
    public void MutingSoundIsSavedKeptAfterARestartAndAppliedToThePlayScene()
    {
        using var run = new GameRun();
        run.Do("press OpenConfig", "press SEOff");
        Assert.True(SoundManager.GetInstance().GetComponent<AudioSource>().mute);
        // The saved flag is true while sound effects are muted.
        Assert.Contains("\"SEvolume\":true", File.ReadAllText(run.SavePath));
        run.Do("press Close");
        Assert.Null(run.Find("ConfigWindow(Clone)"));

        // Rebooting keeps the same save path, so the toggle state must come back from the file.
        Scenes.Boot();
        run.Do("press OpenConfig", "wait 0.1");
        Assert.Contains("toggle SEOff on", run.Look());
        run.Do("press Close", "press OpenStage", "wait 1.2", "press Stage0", "press Ok", "wait 0.1");
        Assert.True(run.Find("Player").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void TutorialPagesTurnWithNextAndPrev()
    {
        using var run = new GameRun();
        run.Do("press OpenConfig", "press Tutorial", "wait 0.1");
        Assert.DoesNotContain("button Prev", run.Look());
        // The seventh Next press reaches the last page, where the Next button is hidden.
        for (int i = 0; i < 7; i++) run.Do("press Next");
        Assert.DoesNotContain("button Next", run.Look());
        // Each page shifts Content by 600 units, so seven Next presses give 7 × 600 = 4200, and
        // one Prev brings it back to -3600.
        Assert.Equal(-4200f, run.Find("Content").transform.localPosition.x);
        run.Do("press Prev");
        Assert.Contains("button Next", run.Look());
        Assert.Equal(-3600f, run.Find("Content").transform.localPosition.x);
        run.Do("press Tutorial(Clone)/Close");
        Assert.Null(run.Find("Tutorial(Clone)"));
    }

    [Fact]
    public void ReturnWindowAsksClosesAndReturnsToTheStartScreen()
    {
        using var run = new GameRun();
        run.Do("press OpenStage", "wait 1.2", "press ReturnTitle");
        Assert.NotNull(run.Find("ReturnCheck(Clone)"));
        run.Do("press CloseWindow");
        Assert.Null(run.Find("ReturnCheck(Clone)"));
        run.Do("press ReturnTitle", "press toTitle", "wait 0.1");
        Assert.Contains("button OpenStage", run.Look());
        Assert.Equal(StartPhase.Start, StartState.GetInstance().GetPhase());
    }

    [Fact]
    public void AdRemovalIsAnsweredUnpaidSoAdsStayOn()
    {
        using var run = new GameRun();
        run.Do("press Ad", "wait 0.1");
        var look = run.Look();
        Assert.DoesNotContain("button ReStore", look);
        Assert.Contains("button AdPurchase", look);
        run.Do("press AdPurchase");
        // The billing stub answers not purchased, so the window closes and ads stay enabled.
        Assert.Contains("[billing] Buy_NoAd: not purchased", run.Log);
        Assert.Null(run.Find("PurchaseWindow(Clone)"));
        Assert.True(GameData.GetInstance().savedata.isAdEnable);
        run.Do("press Ad", "press PurchaseWindow(Clone)/Close");
        Assert.Null(run.Find("PurchaseWindow(Clone)"));
    }

    [Fact]
    public void ResetGameOpensTheResetCheckWindow()
    {
        using var run = new GameRun();
        run.Do("press ResetGame");
        Assert.NotNull(run.Find("ResetCheck(Clone)"));
    }

    [Fact]
    public void PortalLinkOpensTheAddress()
    {
        using var run = new GameRun();
        run.Do("press OpenBRATAVEX");
        Assert.Contains("[OpenURL] https://portal.example/portal/public/index/?from=tomobiki", run.Log);
    }

    [Fact]
    public void ResumeSetsUpTheAdSdkFirstThenShowsAdsOnlyOnStageSelect()
    {
        using var run = new GameRun();
        run.Do("pause", "resume");
        Assert.Contains("[goodad] InitializeSetting", run.Log);
        run.Do("pause", "resume");
        Assert.DoesNotContain("[goodad] showRandom", run.Log);
        run.Do("press OpenStage", "wait 1.2", "pause", "resume");
        // One showRandom comes from opening stage select and one from the resume there. The two
        // earlier resumes on the title screen add none.
        Assert.Equal(2, run.Log.Split('\n').Count(l => l == "[goodad] showRandom"));
        run.Do("press ReturnTitle", "press toTitle", "wait 0.1", "press OpenStage", "wait 1.2", "pause", "resume");
        Assert.Equal(1, run.Log.Split('\n').Count(l => l == "[goodad] InitializeSetting"));
        // Reopening stage select and resuming there add two more, for 2 + 2 = 4, while the SDK
        // setup stays at a single call.
        Assert.Equal(4, run.Log.Split('\n').Count(l => l == "[goodad] showRandom"));
    }
}
