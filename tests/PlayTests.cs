using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    [Fact]
    public void OpeningPagesThenTheStageTutorialThenTheWalk()
    {
        using var run = new GameRun(clearStageNo: 1);
        run.Do("press OpenStage", "wait 1.2", "press Stage2", "press Ok", "wait 0.5");
        Assert.Equal(0f, run.Find("Message").GetComponent<CanvasGroup>().alpha);
        run.Until(() => run.Find("Message").GetComponent<CanvasGroup>().alpha > 0f, 1);
        run.Do("press Message/Text", "wait 0.5");
        Assert.Contains("text Text: Yui went into the corridor and did not come back.", run.Look());
        run.Do("press Message/Text", "wait 0.5");
        Assert.Contains("text Text: Find what was left behind and get out.", run.Look());
        run.Do("press Skip", "wait 0.5");
        Assert.True(run.Find("NewTutorial(Clone)/Panel4") != null);
        float z = run.Z("Player");
        run.Do("wait 1");
        Assert.Equal(z, run.Z("Player"));
        run.Do("press Close", "wait 1");
        Assert.Null(run.Find("NewTutorial(Clone)"));
        Assert.True(run.Z("Player") > z + 10);
    }

    [Fact]
    public void WalkingTurningAutoRotateCorridorAndDistanceTutorials()
    {
        using var run = new GameRun();
        run.Play(0);
        // A finger held on the screen while the distance tutorial stops the walk, lifted meanwhile.
        Input.touches.Add(new Touch { phase = TouchPhase.Began });
        for (int i = 0; i < 480 && run.Find("NewTutorial(Clone)/Panel1") == null; i++)
        {
            Engine.Frame();
            Input.touches.Add(new Touch { phase = TouchPhase.Stationary });
        }
        Assert.InRange(run.Z("Player"), 100f, 101f);
        Assert.Contains("[sound] Player plays StepLeft", run.Log);
        Assert.Contains("[analytics] view Opening:Stage1", run.Log);
        run.Do("press Close", "wait 0.5");
        Assert.DoesNotContain("ArgumentOutOfRange", run.Log);
        run.Do("turn 24");
        float z = run.Z("Player");
        Assert.Equal(24f, run.Find("CameraCarrier").transform.eulerAngles.y, 2);
        Assert.NotEqual(0f, run.Find("Compas").GetComponent<RawImage>().uvRect.x);
        run.Do("wait 0.5");
        Assert.Equal(z, run.Z("Player"));
        run.Do("turn -24", "wait 0.5");
        Assert.True(run.Z("Player") > z + 5);
        run.Do("turn 96", "press AutoRotate", "wait 0.5");
        Assert.Equal(0f, run.Find("CameraCarrier").transform.eulerAngles.y, 2);
        Assert.Contains("button AutoRotate (not interactable)", run.Look());
        run.Do("wait 0.6");
        Assert.Contains("button AutoRotate", run.Look());
        run.Until(() => run.Find("NewTutorial(Clone)/Panel2") != null, 10);
        run.Do("press Close");
        run.Until(() => run.Find("NewTutorial(Clone)/Panel3") != null, 10);
        run.Do("press Close");
        run.Until(() => run.Z("Road0") == 800f, 20);
    }

    [Fact]
    public void TimerCountsDownOpensTheExitOrLoosesTheMonkey()
    {
        using var run = new GameRun(clearStageNo: 4);
        run.Play(1);
        Assert.Equal("00:20", run.Find("CountDown").GetComponent<Text>().text);
        run.Do("wait 5.5");
        Assert.Equal("00:15", run.Find("CountDown").GetComponent<Text>().text);
        run.Until(() => run.Find("CountDown").GetComponent<Text>().text.Contains("出口"), 16);
        Assert.True(PlayingDataScript.GetInstance().collectionGetFlag[0]);

        run.Do("wait 2");
        Scenes.Boot();
        run.Play(3);
        Assert.Equal("00:35", run.Find("CountDown").GetComponent<Text>().text);
        Assert.Null(run.Find("MonkeyGhost"));
        run.Until(() => run.Find("CountDown").GetComponent<Text>().text.Contains("時間切れ"), 36);
        Assert.Null(run.Find("MonkeyGhost").transform.parent);
    }

    [Fact]
    public void CollectingEverythingPlacesTheGoalAndClearingOpensTheResult()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        Assert.Equal("2", run.Find("ItemCounter").GetComponent<Text>().text);
        run.TapInRange("Cloth(Clone)");
        Assert.Null(run.Find("Cloth(Clone)"));
        Assert.Equal("1", run.Find("ItemCounter").GetComponent<Text>().text);
        Assert.Equal(1, run.Find("PickUpItem").transform.childCount);
        run.TapInRange("ArmR(Clone)");
        Assert.Equal("0", run.Find("ItemCounter").GetComponent<Text>().text);
        run.Until(() => run.Z("Goal") == 800f, 30);
        run.Until(() => run.Find("Message").GetComponent<CanvasGroup>().alpha == 1f, 10);
        Assert.Contains("text Text: You found what Ken left behind.", run.Look());
        Assert.Contains("\"ClearStageNo\":1", File.ReadAllText(run.SavePath));
        run.Do("press Skip", "wait 1");
        var look = run.Look();
        Assert.Contains("text CharactorName: Ken", look);
        Assert.Contains("text StageNo: Case:02", look);
        run.Do("press ToSelect", "wait 1.2");
        Assert.Contains("button Stage2", run.Look());
    }

    [Fact]
    public void ANoteInRangePausesPlayAndShowsItsPage()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        var adNote = run.Find("AdNote(Clone)");
        int slot = int.Parse(adNote.transform.parent.name.Substring(8));
        int area = int.Parse(adNote.transform.parent.parent.name.Substring(5));
        Assert.Equal(0, new[] { new[] { 1, 0, 0, 0 }, new[] { 0, 2, 0, 0 } }[area][slot]);
        run.Do("press ChangeLightSwitch");
        run.TapInRange("ClickableNote(Clone)");
        run.Do("wait 0.5");
        Assert.Contains("text Text: Note 2: Do not look back for long.", run.Look());
        float z = run.Z("Player");
        var light = run.Find("Player").GetComponent<PlayerLightManager>();
        object energy = GameRun.Field(light, "currentLightEnergy");
        run.Do("wait 1");
        Assert.Equal(z, run.Z("Player"));
        Assert.Equal(energy, GameRun.Field(light, "currentLightEnergy"));
        run.Do("press Message/Text", "wait 1");
        Assert.Equal(0f, run.Find("Message").GetComponent<CanvasGroup>().alpha);
        Assert.True(run.Z("Player") > z + 5);
    }

    static void CaughtOnStage4(GameRun run)
    {
        run.Play(4);
        run.Until(() => run.Find("GameOverWindow(Clone)") != null, 60);
        run.Do("wait 0.6");
    }

    [Fact]
    public void ClearingTheLastStageEndsOnTheEndingCanvas()
    {
        using var run = new GameRun(clearStageNo: 4);
        run.Play(5);
        run.Find("Goal").transform.position = run.Find("Player").transform.position + new Vector3(0, 0, 5);
        run.Until(() => run.Find("Message").GetComponent<CanvasGroup>().alpha == 1f, 3);
        run.Do("press Skip", "wait 1", "press ToSelect", "wait 1.2");
        Assert.Contains("text EndingText: The End", run.Look());
        Assert.Contains("[analytics] view Ending", run.Log);
        Assert.Contains("\"ClearStageNo\":5", File.ReadAllText(run.SavePath));
    }

    [Fact]
    public void FlashlightStunsTheDollDrainsByCellsAndGoesOutWhenEmpty()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        run.Do("press ChangeLightSwitch");
        Assert.True(run.Find("HandLight").GetComponent<Light>().enabled);
        Assert.Equal("light_on", run.Find("ChangeLightSwitch").GetComponent<Button>().image.sprite.name);
        Assert.Contains("[sound] SoundManager plays Light", run.Log);
        run.Until(() => run.Find("DollGhost") != null, 35);
        run.Do("turn 180");
        var crt = run.Find("MainCamera").GetComponent<CRT>();
        run.Until(() => crt.enabled, 5);
        Assert.Equal(2, run.Look().Count(l => l.StartsWith("crt MainCamera noise")));
        Assert.Equal("stun", GameRun.Field(run.Find("DollGhost").GetComponent<GhostManager>(), "currentStatus").ToString());
        var gauge = run.Find("LightPower").GetComponent<Image>();
        Assert.Equal(150f, gauge.rectTransform.sizeDelta.x, 1);
        run.Until(() => gauge.color.g == 0f, 60);
        Assert.Equal(30f, gauge.rectTransform.sizeDelta.x, 1);
        run.Until(() => !run.Find("HandLight").GetComponent<Light>().enabled, 15);
        Assert.Contains("button ChangeLightSwitch (not interactable)", run.Look());
        Assert.Equal("light_off", run.Find("ChangeLightSwitch").GetComponent<Button>().image.sprite.name);
    }

    [Fact]
    public void TheDollSetsOffAfterItsDistanceCatchesThePlayerAndEndsPlay()
    {
        using var run = new GameRun(clearStageNo: 3);
        run.Play(4);
        Assert.Null(run.Find("DollGhost"));
        run.Until(() => run.Find("DollGhost") != null, 20);
        Assert.InRange(run.Z("Player"), 350f, 351f);
        Assert.Null(run.Find("DollGhost").transform.parent);
        Assert.Null(run.Find("DollModel").transform.parent);
        run.Do("wait 1");
        Assert.Equal(run.Z("DollGhost"), run.Z("DollModel"));
        run.Until(() => run.Find("GameOver_doll(Clone)") != null, 40);
        run.Do("wait 1");
        Assert.Contains("[sound] DollGhost plays DollStep", run.Log);
        Assert.Contains("[sound] SoundManager plays Doll", run.Log);
        run.Until(() => run.Find("GameOverWindow(Clone)") != null, 3);
        run.Do("wait 0.1");
        var look = run.Look();
        Assert.Contains("text CharactorName: Rin  was caught", look);
        Assert.Contains("text GameOverText: Something caught you in the dark.", look);
        run.Do("press ToSelect", "wait 1.2");
        Assert.Contains("button Stage0", run.Look());
    }

    [Fact]
    public void PickingTheBloodyHeadLoosesTheMonkey()
    {
        using var run = new GameRun(clearStageNo: 2);
        run.Play(3);
        Assert.Null(run.Find("MonkeyGhost"));
        run.TapInRange("HeadWithBlood(Clone)");
        Assert.Null(run.Find("HeadWithBlood(Clone)"));
        Assert.Null(run.Find("MonkeyGhost").transform.parent);
        Assert.Equal("2", run.Find("ItemCounter").GetComponent<Text>().text);
        run.Do("press ChangeLightSwitch", "turn 180");
        float monkeyZ = run.Z("MonkeyGhost");
        run.Do("wait 0.5");
        Assert.True(run.Z("MonkeyGhost") > monkeyZ + 1);
    }

    [Fact]
    public void ATalismanContinuesPlayWithTheChasersPushedBack()
    {
        using var run = new GameRun(clearStageNo: 3, talismans: 2);
        CaughtOnStage4(run);
        Assert.Contains("text ContinueText: お守りに祈って再開(残り2個)", run.Look());
        run.Do("press ContinueTalisman");
        Assert.Contains("text Counter: (所持お守り　2個)", run.Look());
        float dollZ = run.Z("DollGhost");
        run.Do("press Continue", "wait 0.5");
        Assert.Null(run.Find("GameOverWindow(Clone)"));
        Assert.Contains("\"TalismanCount\":1", File.ReadAllText(run.SavePath));
        Assert.InRange(run.Z("DollGhost"), dollZ - 200f, dollZ - 180f);
        float z = run.Z("Player");
        run.Do("wait 1");
        Assert.True(run.Z("Player") > z + 10);
    }

    [Fact]
    public void WithoutTalismansAVideoMayContinueOncePerStage()
    {
        for (int seed = 1; ; seed++)
        {
            Assert.True(seed <= 20, "no video continue offered in 20 games");
            using var run = new GameRun(clearStageNo: 3, seed: seed);
            CaughtOnStage4(run);
            var button = run.Find("ContinueTalisman");
            if (button.transform.Find("ContinueText").GetComponent<Text>().text != "その場から再開する")
            {
                Assert.Equal(0.4f, button.GetComponent<Image>().color.r, 2);
                Assert.Contains("button ContinueTalisman (not interactable)", run.Look());
                continue;
            }
            run.Do("press ContinueTalisman");
            Assert.Contains("[ads] video rewardedVideo shown: Finished", run.Log);
            Assert.Null(run.Find("GameOverWindow(Clone)"));
            run.Do("press ContinueMovieWindow(Clone)/Close", "wait 0.5");
            float z = run.Z("Player");
            run.Do("wait 1");
            Assert.True(run.Z("Player") > z + 10);
            Assert.False(StageStatusManager.GetInstance().GetEnableContinue());
            break;
        }
    }

    [Fact]
    public void TheAdNoteRewardAddsATalismanPartRefillsAnEmptyLightAndCompletesASet()
    {
        using var run = new GameRun(clearStageNo: 0, parts: 4);
        run.Play(1);
        run.Do("turn 90", "press ChangeLightSwitch", "wait 85", "turn -90");
        Assert.Contains("button ChangeLightSwitch (not interactable)", run.Look());
        run.TapInRange("AdNote(Clone)");
        Assert.True(run.Find("CheckAd(Clone)/DefaultWindow") != null);
        run.Do("press OpenAd");
        Assert.Null(run.Find("AdNote(Clone)"));
        Assert.Contains("text PartsText: (5/5)", run.Look());
        Assert.Equal(84f, (float)GameRun.Field(run.Find("Player").GetComponent<PlayerLightManager>(), "currentLightEnergy"), 0);
        run.Do("press Next");
        Assert.Contains("text CompleteText: (1/5)", run.Look());
        Assert.Contains("\"TalismanCount\":1,\"TalismanParts\":0", File.ReadAllText(run.SavePath));
        run.Do("press CompleteWindow/CloseView");
        float z = run.Z("Player");
        run.Do("press ChangeLightSwitch", "wait 1");
        Assert.True(run.Z("Player") > z + 10);
        Assert.True(run.Find("HandLight").GetComponent<Light>().enabled);
        Assert.True((float)GameRun.Field(run.Find("Player").GetComponent<PlayerLightManager>(), "currentLightEnergy") < 83.5f);
    }

    [Fact]
    public void WithFiveTalismansTheRewardFails()
    {
        using var run = new GameRun(clearStageNo: 0, talismans: 5);
        run.Play(1);
        run.TapInRange("AdNote(Clone)");
        run.Do("press OpenAd");
        Assert.True(run.Find("CheckAd(Clone)/FailedWindow") != null);
        Assert.Contains("\"TalismanCount\":5,\"TalismanParts\":0", File.ReadAllText(run.SavePath));
    }

    [Fact]
    public void WithNoVideoReadyTheRewardWindowIsDisabled()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        UnityEngine.Advertisements.Advertisement.ready = false;
        try
        {
            run.TapInRange("AdNote(Clone)");
            run.Do("wait 0.1");
            Assert.True(run.Find("CheckAd(Clone)/DisableWindow") != null);
            Assert.Null(run.Find("CheckAd(Clone)/DefaultWindow"));
        }
        finally { UnityEngine.Advertisements.Advertisement.ready = true; }
    }

    [Fact]
    public void PauseHaltsTheStageCloseResumesAndToSelectLeaves()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        run.Do("press Pause", "wait 0.1");
        var look = run.Look();
        Assert.Contains("button ToSelect", look);
        Assert.DoesNotContain("button Tutorial", look);
        float z = run.Z("Player");
        string time = run.Find("CountDown").GetComponent<Text>().text;
        run.Do("wait 2");
        Assert.Equal(z, run.Z("Player"));
        Assert.Equal(time, run.Find("CountDown").GetComponent<Text>().text);
        run.Do("press Close", "wait 1");
        Assert.True(run.Z("Player") > z + 10);
        run.Do("press Pause", "press ToSelect", "press toSelect", "wait 1.2");
        Assert.Contains("button Stage1", run.Look());
    }

    [Fact]
    public void ShareButtonsPostTheStageResultWithTheStoreAddress()
    {
        using var run = new GameRun(clearStageNo: 3);
        CaughtOnStage4(run);
        run.Do("press Twitter", "press Line");
        Assert.Contains("[share] twitter: Case:04 Rin https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER", run.Log);
        Assert.Contains("[share] line: Case:04 Rin https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER", run.Log);
    }

    [Fact]
    public void TheCameraGetsRandomNoiseBursts()
    {
        using var run = new GameRun();
        run.Play(0);
        var noise = new HashSet<string>();
        for (int i = 0; i < 24; i++) { run.Do("wait 0.25"); noise.Add(run.Look().Single(l => l.StartsWith("crt "))); }
        Assert.Contains("crt MainCamera noise 0.00", noise);
        Assert.True(noise.Count >= 3);
    }

    [Fact]
    public void ScreenViewsReachAnalytics()
    {
        using var run = new GameRun(clearStageNo: 1);
        run.Play(2);
        foreach (string view in new[] { "Start", "StageSelect", "Stage3", "Tutorial:stage3", "Playing:Stage:3" })
            Assert.Contains("[analytics] view " + view + "\n", run.Log);
    }
}
