using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The scenes "title" and "3d", built as the editor would have saved them: what the scripts find
/// by name or tag, what their serialized fields point at, and a button for each handler offered.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the scenes and prefabs and loads the title, as the engine does at launch.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Engine.RegisterScene("title", Title);
        Engine.RegisterScene("3d", Play);
        Prefabs.Register();
        SceneManager.LoadScene("title");
        Engine.Frame();
        Engine.Frame();
    }

    static void Title()
    {
        var manager = Obj("Manager", null, typeof(CGoogleAnalytics));
        var ga = manager.GetComponent<CGoogleAnalytics>();
        ga.appname = "corridor";
        ga.profileId = "UA-00000000-1";
        Obj("StartState", manager.transform, typeof(StartState));
        var sound = Obj("SoundManager", manager.transform, typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
        foreach (string clip in new[] { "StartClip", "AcceptClip", "CancelClip", "NextClip", "DollClip", "MonkeyClip", "LightClip" })
            Set(sound, clip, Clip(clip.Replace("Clip", "")));
        Obj("GameDataManager", manager.transform, typeof(GameDataManager));
        Obj("MessageLoader", manager.transform, typeof(MessageLoader));
        Obj("StageManager", manager.transform, typeof(StageManager));
        Obj("GameData", manager.transform, typeof(GameData), typeof(GoodAdInitial));
        Obj("MovieAdManager", manager.transform, typeof(MovieAdManager));
        Obj("ShareScript", manager.transform, typeof(ShareScript));
        var purchase = Obj("PurchaseManager", null, typeof(PurchaseManager)).GetComponent<PurchaseManager>();

        var start = Obj("StartScript", null, typeof(StartScript)).GetComponent<StartScript>();
        start.FadeTime = 1f;
        Set(start, "ga", ga);

        var startCanvas = Panel("StartCanvas", start.transform);
        var startBase = startCanvas.AddComponent<StartCanvasBase>();
        startCanvas.AddComponent<AudioSource>();
        Press("OpenStage", startCanvas.transform, start, "OpenStage");
        Press("OpenConfig", startCanvas.transform, start, "OpenConfig");
        Press("ResetGame", startCanvas.transform, start, "ResetGame");
        Press("OpenBRATAVEX", startCanvas.transform, startBase, "OpenBRATAVEX");
        var ad = Press("Ad", startCanvas.transform, startBase, "Ad");
        var restore = Press("RestorePurchases", startCanvas.transform, purchase, "RestorePurchases");

        var stageCanvas = Panel("StageSelectCanvas", start.transform);
        stageCanvas.AddComponent<AudioSource>();
        var stages = stageCanvas.AddComponent<StageCanvas>();
        var buttons = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            buttons[i] = Press("Stage" + i, stageCanvas.transform, stages, "OnClickStage", i);
            Label("ButtonText", buttons[i].transform, "Case " + (i + 1));
        }
        Set(stages, "StageButtons", buttons);
        Press("ReturnTitle", stageCanvas.transform, stages, "ReturnTitle");

        var ending = Panel("EndingCanvas", start.transform);
        ending.AddComponent<AudioSource>();
        ending.AddComponent<StartCanvasBase>();
        Label("EndingText", ending.transform, "The End");
        Press("OpenStart", ending.transform, start, "OpenStart");

        var attention = Panel("AttentionCanvas", start.transform);
        attention.AddComponent<AudioSource>();
        attention.AddComponent<StartCanvasBase>();

        Set(start, "Canvasies", new[] { startCanvas, stageCanvas, ending, attention });
        Set(start, "RestoreButton", restore.gameObject);
        Set(start, "AdDeleteStoreButton", ad.gameObject);
    }

    static void Play()
    {
        // The corridor: four road pieces, each with four item slots and a holder of four note slots.
        var map = Obj("Map", null);
        var roads = new GameObject[4];
        var notes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            roads[i] = Obj("Road" + i, map.transform);
            for (int s = 0; s < 4; s++) Obj("Slot" + s, roads[i].transform, new Vector3(s % 2 == 0 ? 2.5f : -2.5f, 0, 40 + 50 * s));
            notes[i] = Obj("Notes" + i, roads[i].transform);
            for (int s = 0; s < 4; s++) Obj("NoteSlot" + s, notes[i].transform, new Vector3(s % 2 == 0 ? -2.5f : 2.5f, 0, 15 + 50 * s));
        }
        var goal = Obj("Goal", map.transform, new Vector3(0, 0, -5000), typeof(GoalScript));
        Sphere(goal, 15f, true);

        var player = Obj("Player", null, typeof(Rigidbody), typeof(AudioSource));
        player.tag = "Player";
        Sphere(player, 1f, false);
        var carrier = Obj("CameraCarrier", player.transform);
        var cam = Obj("MainCamera", carrier.transform, new Vector3(0, 0, -8), typeof(Camera), typeof(CRT), typeof(CRTEffect), typeof(CRTRandomizer));
        cam.tag = "MainCamera";
        // CRTEffect takes the first CRT for its bursts; the randomizer's noise has a second one that stays on.
        Set(cam.GetComponent<CRTRandomizer>(), "crt", cam.AddComponent<CRT>());
        var handLight = Obj("HandLight", carrier.transform, typeof(Light)).GetComponent<Light>();
        var damage = Obj("DamageArea", player.transform);
        damage.tag = "PlayerDamageArea";
        Sphere(damage, 1.5f, false);

        var canvas = Panel("Canvas", null);
        var compas = Panel("Compas", canvas.transform);
        compas.AddComponent<RawImage>();
        compas.AddComponent<CompasView>();
        var lightPower = Picture("LightPower", canvas.transform);
        lightPower.rectTransform.sizeDelta = new Vector2(210, 30);
        var countDown = Label("CountDown", canvas.transform);
        var timerType = Picture("TimerType", canvas.transform);
        var pickUp = Panel("PickUpItem", canvas.transform).AddComponent<PickUpedView>();
        var itemCount = Panel("ItemCount", canvas.transform);
        Set(pickUp, "ItemSprits", Sprites("item", 10));
        Set(pickUp, "ItemCounter", Label("ItemCounter", itemCount.transform));
        Set(pickUp, "ItemCountObject", itemCount);
        var message = Panel("Message", canvas.transform);
        message.AddComponent<CanvasGroup>();

        var manager = Obj("MessageManager", null, typeof(StageMessageManager)).GetComponent<StageMessageManager>();
        var status = Obj("StageStatusManager", null, typeof(CGoogleAnalytics), typeof(StageStatusManager)).GetComponent<StageStatusManager>();
        Set(status, "currentState", StageState.Opening);
        Press("Text", message.transform, manager, "PushNext", false).gameObject.AddComponent<Text>();
        Set(manager, "skipButton", Press("Skip", message.transform, manager, "PushNext", true).image);

        var pManager = player.AddComponent<PlayerManager>();
        var controller = player.AddComponent<PlayerController>();
        var lightManager = player.AddComponent<PlayerLightManager>();
        var lightView = player.AddComponent<PlayerLightView>();
        controller.playerCameraObject = carrier.transform;
        Set(controller, "CompasButton", Press("AutoRotate", canvas.transform, controller, "AutoRotate"));
        Set(pManager, "GameOver_doll", Resources.Load("Prefabs/GameOver_doll"));
        Set(pManager, "GameOver_monkey", Resources.Load("Prefabs/GameOver_monkey"));
        Set(pManager, "StepSE", new[] { Clip("StepLeft"), Clip("StepRight") });
        Set(pManager, "firstStageTutorialDistance", new[] { 100f, 250f, 400f });
        Set(pManager, "plManager", lightManager);
        Set(lightView, "OnImage", Sprite("light_on"));
        Set(lightView, "OffImage", Sprite("light_off"));
        Set(lightView, "playerHandLight", handLight);
        Set(lightView, "LightButton", Press("ChangeLightSwitch", canvas.transform, lightManager, "ChangeLightSwitch"));
        Press("Pause", canvas.transform, Obj("PauseScript", null, typeof(PauseScript)).GetComponent<PauseScript>(), "Pause");

        var timer = Obj("PlayTimer", null, typeof(PlayTimer)).GetComponent<PlayTimer>();
        Set(timer, "countDown", countDown);
        Set(timer, "timerTypeSprite", timerType);
        Set(timer, "timerSprite", new[] { Sprite("timer_exit"), Sprite("timer_dead") });

        var doll = Chaser("Doll", player.transform, new Vector3(0, 0, -60), true, 0.8f);
        var monkey = Chaser("Monkey", player.transform, new Vector3(3, 0, -80), false, 0f);
        var mapManager = Obj("MapManager", null, typeof(MapManager)).GetComponent<MapManager>();
        mapManager.MapList = roads;
        mapManager.MaxMapCount = 4;
        mapManager.GoalMapItem = goal;
        Set(mapManager, "SetableObjectList", roads);
        Set(mapManager, "NoteObjectList", notes);
        Set(mapManager, "pManager", pManager);
        Set(mapManager, "ghosts", new[] { doll, monkey });
        Set(status, "ghManagers", new[] { doll.transform.GetChild(0).GetComponent<GhostManager>(), monkey.transform.GetChild(0).GetComponent<GhostManager>() });
        status.pManager = pManager;

        Obj("PlayingData", null, typeof(PlayingDataScript));
        Obj("ObjectClick", null, typeof(ObjectClick));
        Obj("AdManager", null, typeof(AdManager));
        Obj("EventSystem", null, typeof(EventSystem));
        var sceneSound = Obj("SceneSoundManager", null, typeof(SceneSoundManager));
        sceneSound.tag = "SceneSoundManager";
        Set(sceneSound.GetComponent<SceneSoundManager>(), "audioList", new System.Collections.Generic.List<AudioSource> {
            player.GetComponent<AudioSource>(), doll.transform.GetChild(0).GetComponent<AudioSource>(), monkey.transform.GetChild(0).GetComponent<AudioSource>() });
    }

    /// <summary>A chaser carried behind the player until it sets off: its ghost with its body and, for the doll, the model.</summary>
    static EnemyCarrier Chaser(string name, Transform parent, Vector3 at, bool isDoll, float loopTime)
    {
        var carrier = Obj(name, parent, at, typeof(EnemyCarrier)).GetComponent<EnemyCarrier>();
        var go = Obj(name + "Ghost", carrier.transform, typeof(Rigidbody), typeof(AudioSource));
        go.SetActive(false);
        Sphere(go, 14f, true);
        var ghost = go.AddComponent<GhostManager>();
        Set(ghost, "isDoll", isDoll);
        Set(ghost, "clapSound", new[] { Clip(name + "Step1"), Clip(name + "Step2") });
        Set(ghost, "loopTime", loopTime);
        Set(ghost, "minLoopTime", 0.3f);
        Set(ghost, "maxLoopTime", 1.2f);
        ghost.lightTime = 1f;
        ghost.Range_Min_stunTime = 3f;
        ghost.Range_Max_stunTime = 5f;
        ghost.Range_Min_additionalSpeed = 4f;
        ghost.Range_Max_additionalSpeed = 12f;
        ghost.Range_Min_shiftTime = 1f;
        ghost.Range_Max_shiftTime = 3f;
        var body = Obj(name + "Body", go.transform, typeof(Renderer), typeof(GostLookCheck));
        body.GetComponent<GostLookCheck>().ghostMain = ghost;
        Set(carrier, "ghost", ghost);
        if (isDoll)
        {
            var model = Obj("DollModel", carrier.transform, typeof(Renderer), typeof(DollManager), typeof(DollLookCheck));
            model.GetComponent<DollLookCheck>().dollMain = model.GetComponent<DollManager>();
            Set(carrier, "doll", model.GetComponent<DollManager>());
        }
        return carrier;
    }
}
