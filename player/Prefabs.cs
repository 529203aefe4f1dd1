using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>The prefab templates, by the Resources path the scripts load them from.</summary>
public static class Prefabs
{
    public static void Register()
    {
        Engine.RegisterPrefab("UI/BlackUI", BlackUI);
        Engine.RegisterPrefab("UI/ConfigWindow", ConfigWindow);
        Engine.RegisterPrefab("UI/Tutorial", Tutorial);
        Engine.RegisterPrefab("UI/NewTutorial", NewTutorial);
        Engine.RegisterPrefab("UI/StageCheckWindow", StageCheckWindow);
        Engine.RegisterPrefab("UI/ReturnCheck", () => ReturnWindow("ReturnCheck", "toTitle"));
        Engine.RegisterPrefab("UI/ReturnCheck_stageSelect", () => ReturnWindow("ReturnCheck_stageSelect", "toSelect"));
        Engine.RegisterPrefab("UI/ResetCheck", () => ReturnWindow("ResetCheck", null));
        Engine.RegisterPrefab("UI/PurchaseWindow", PurchaseWindow);
        Engine.RegisterPrefab("UI/CheckAd", CheckAd);
        Engine.RegisterPrefab("UI/ContinueMovieWindow", ContinueMovieWindow);
        Engine.RegisterPrefab("UI/ContinueCheckWindow", ContinueCheckWindow);
        Engine.RegisterPrefab("UI/GameOverWindow", () => ResultWindow("GameOverWindow", true));
        Engine.RegisterPrefab("UI/ResultWindow", () => ResultWindow("ResultWindow", false));
        for (int i = 1; i < DefineData.TargetNameFull.Length; i++)
        {
            int no = i;
            Engine.RegisterPrefab(DefineData.InvestigationtargetDirectory + DefineData.TargetNameFull[i], () => Item(no));
        }
        Engine.RegisterPrefab(DefineData.InvestigationtargetDirectory + "ClickableNote", Note);
        Engine.RegisterPrefab(DefineData.InvestigationtargetDirectory + "AdNote", AdNote);
        Engine.RegisterPrefab("Prefabs/GameOver_doll", () => GameOverModel("GameOver_doll", true));
        Engine.RegisterPrefab("Prefabs/GameOver_monkey", () => GameOverModel("GameOver_monkey", false));
    }

    static GameObject BlackUI()
    {
        var root = Panel("BlackUI", null);
        var black = root.AddComponent<BlackUI>();
        var image = root.AddComponent<Image>();
        image.color = new Color(0, 0, 0, 0);
        Set(black, "blackCanvas", image);
        Set(black, "fadeTime", 1f);
        return root;
    }

    static GameObject ConfigWindow()
    {
        var root = Panel("ConfigWindow", null);
        var config = root.AddComponent<ConfigWindowScript>();
        var on = Panel("SEOn", root.transform).AddComponent<Toggle>();
        var off = Panel("SEOff", root.transform).AddComponent<Toggle>();
        on.isOn = true;
        on.onValueChanged.AddPersistent(config, "Toggle");
        off.onValueChanged.AddPersistent(config, "Toggle");
        var startConfig = Panel("StartConfig", root.transform);
        Press("Tutorial", startConfig.transform, config, "Tutorial");
        var playingConfig = Panel("PlayingConfig", root.transform);
        Press("ToSelect", playingConfig.transform, config, "ToSelect");
        Press("Close", root.transform, config, "Close");
        Set(config, "SEOnToggle", on);
        Set(config, "SEOffToggle", off);
        Set(config, "StartConfig", startConfig);
        Set(config, "PlayingConfig", playingConfig);
        return root;
    }

    static GameObject Tutorial()
    {
        var root = Panel("Tutorial", null);
        var tutorial = root.AddComponent<Tutorial>();
        var scroll = Panel("Scroll", root.transform);
        ((RectTransform)scroll.transform).sizeDelta = new Vector2(600, 900);
        var content = Panel("Content", scroll.transform);
        for (int i = 0; i < 8; i++) Label("Page" + i, content.transform, "Tutorial page " + (i + 1));
        var pages = scroll.AddComponent<PageScrollRect>();
        Set(pages, "content", content.transform);
        Set(tutorial, "Content", content.transform);
        Set(tutorial, "scrl", pages);
        Set(tutorial, "NextButton", Press("Next", root.transform, tutorial, "Next").gameObject);
        Set(tutorial, "PrevButton", Press("Prev", root.transform, tutorial, "Prev").gameObject);
        Press("Close", root.transform, tutorial, "Close");
        return root;
    }

    static GameObject NewTutorial()
    {
        var root = Panel("NewTutorial", null);
        var tutorial = root.AddComponent<NewTutorial>();
        var anim = root.AddComponent<Animator>();
        anim.AddEvent("close", "Finish", 0.3f);
        var panels = new GameObject[6];
        string[] hints = { "Face ahead to walk.", "Drag to look around.", "Tap things nearby to pick them up.",
            "The light stops the doll. Watch the battery.", "Something else hunts here. Keep moving.", "Find everything before time runs out." };
        for (int i = 0; i < 6; i++) Label("Hint", (panels[i] = Panel("Panel" + i, root.transform, false)).transform, hints[i]);
        Set(tutorial, "TutorialList", panels);
        Set(tutorial, "anim", anim);
        Press("Close", root.transform, tutorial, "Close");
        return root;
    }

    static GameObject StageCheckWindow()
    {
        var root = Panel("StageCheckWindow", null);
        var mission = root.AddComponent<StageMission>();
        var check = root.AddComponent<StageCheckWIndowScript>();
        Set(mission, "stageText", Label("StageText", root.transform));
        Set(mission, "missionText", Label("MissionText", root.transform));
        Set(mission, "missions", new[] { "Find the eyes and the cotton, then get out.", "Find the cloth and the right arm.",
            "Find the left arm and the right leg before time runs out.", "Find the left leg and the body. Leave the head alone.",
            "Find the body and the head.", "Find the head, the eyes and the cloth." });
        Press("Ok", root.transform, check, "Ok");
        Press("Cancel", root.transform, check, "Cancel");
        return root;
    }

    static GameObject ReturnWindow(string name, string go)
    {
        var root = Panel(name, null);
        root.AddComponent<CanvasGroup>();
        var check = root.AddComponent<ReturnCheck>();
        if (go != null) Press(go, root.transform, check, go);
        Press("CloseWindow", root.transform, check, "CloseWindow");
        return root;
    }

    static GameObject PurchaseWindow()
    {
        var root = Panel("PurchaseWindow", null);
        var window = root.AddComponent<purchaseWindow>();
        Press("AdPurchase", root.transform, window, "AdPurchase");
        Set(window, "Restore", Press("ReStore", root.transform, window, "ReStore").gameObject);
        Press("Close", root.transform, window, "Close");
        return root;
    }

    static GameObject CheckAd()
    {
        var root = Panel("CheckAd", null);
        var ad = root.AddComponent<AdScript>();
        var def = Panel("DefaultWindow", root.transform);
        Press("OpenAd", def.transform, ad, "OpenAd");
        Press("CloseView", def.transform, ad, "CloseView");
        var disabled = Panel("DisableWindow", root.transform);
        Label("Message", disabled.transform, "No video can be played now.");
        Press("CloseView", disabled.transform, ad, "CloseView");
        var success = Panel("SuccessWindow", root.transform);
        Set(ad, "itemImage", Picture("PartsImage", success.transform));
        Set(ad, "PartsText", Label("PartsText", success.transform));
        Press("Next", success.transform, ad, "Next");
        var failed = Panel("FailedWindow", root.transform);
        Label("Message", failed.transform, "You cannot hold more talismans.");
        Press("CloseView", failed.transform, ad, "CloseView");
        var complete = Panel("CompleteWindow", root.transform);
        Set(ad, "CompleteText", Label("CompleteText", complete.transform));
        Press("CloseView", complete.transform, ad, "CloseView");
        Set(ad, "PartsSprites", Sprites("parts", 5));
        Set(ad, "DefaultWindow", def);
        Set(ad, "DisableWindow", disabled);
        Set(ad, "SuccessWindow", success);
        Set(ad, "FailedWindow", failed);
        Set(ad, "CompleteWindow", complete);
        return root;
    }

    static GameObject ContinueMovieWindow()
    {
        var root = Panel("ContinueMovieWindow", null);
        Press("Close", root.transform, root.AddComponent<ContinueMovieWindow>(), "Close");
        return root;
    }

    static GameObject ContinueCheckWindow()
    {
        var root = Panel("ContinueCheckWindow", null);
        var check = root.AddComponent<ContinueCheck>();
        Set(check, "counter", Label("Counter", root.transform));
        Press("Continue", root.transform, check, "Continue");
        Press("Close", root.transform, check, "Close");
        return root;
    }

    static GameObject ResultWindow(string name, bool isGameOver)
    {
        var root = Panel(name, null);
        root.AddComponent<CanvasGroup>();
        var result = root.AddComponent<ResultWindowScript>();
        var social = root.AddComponent<socialScript>();
        var anim = root.AddComponent<Animator>();
        anim.startEvents.Add(new System.Collections.Generic.KeyValuePair<string, float>("InitButton", 0.5f));
        anim.AddEvent("Close", "Continue", 0.3f);
        Set(result, "isGameOver", isGameOver);
        Set(result, "charactorNameText", Label("CharactorName", root.transform));
        if (!isGameOver) Set(result, "stageNoText", Label("StageNo", root.transform));
        if (isGameOver)
        {
            Set(result, "GameOverText", Label("GameOverText", root.transform));
            var cont = Press("ContinueTalisman", root.transform, result, "ContinueTalisman");
            cont.interactable = false;
            Set(result, "ContinueText", Label("ContinueText", cont.transform, "再開する"));
            Set(result, "ContinueSprite", cont.image);
            Set(result, "SwapSprite", Sprite("continue_movie"));
        }
        var line = Press("Line", root.transform, social, "Line");
        var twitter = Press("Twitter", root.transform, social, "Twitter");
        line.interactable = twitter.interactable = false;
        Set(result, "LineButton", line);
        Set(result, "TwitterButton", twitter);
        Press("ToSelect", root.transform, result, "ToSelect", !isGameOver);
        return root;
    }

    static GameObject Item(int no)
    {
        var root = Obj(DefineData.TargetNameFull[no], null, typeof(Renderer));
        root.tag = "PickUpItem";
        root.layer = LayerMask.NameToLayer("PickUpItem");
        Sphere(root, 10f, true);
        var item = root.AddComponent<SelectableObject>();
        item.no = no;
        item.name = DefineData.TargetNameFull[no];
        return root;
    }

    static GameObject Note()
    {
        var root = Obj("ClickableNote", null);
        root.AddComponent<Renderer>().material = new Material("paper");
        root.tag = "PickUpItem";
        root.layer = LayerMask.NameToLayer("PickUpItem");
        Sphere(root, 10f, true);
        Set(root.AddComponent<ClickableNote>(), "swapMat", new Material("paper_lit"));
        return root;
    }

    static GameObject AdNote()
    {
        var root = Obj("AdNote", null, typeof(Renderer));
        root.tag = "AdObject";
        root.layer = LayerMask.NameToLayer("PickUpItem");
        Sphere(root, 10f, true);
        return root;
    }

    static GameObject GameOverModel(string name, bool isDoll)
    {
        var root = Obj(name, null);
        var model = Obj("Model", root.transform, typeof(Renderer), typeof(Animator), typeof(GameOverObjectScript));
        Set(model.GetComponent<GameOverObjectScript>(), "isDoll", isDoll);
        var anim = model.GetComponent<Animator>();
        anim.AddEvent("GameOver", "SoundPlay", 0.5f);
        anim.AddEvent("GameOver", "OnFinish", 1.5f);
        return root;
    }
}
