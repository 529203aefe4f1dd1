using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The typed commands: each does what a player's tap, drag or wait would, and says what it did.</summary>
public static class Commands
{
    public static string Run(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "press": return Press(arg);
            case "tap": return Tap(arg);
            case "turn": return Turn(float.Parse(arg, CultureInfo.InvariantCulture));
            case "wait": return Wait(float.Parse(arg, CultureInfo.InvariantCulture));
            case "pause": Engine.SendToAll("OnApplicationPause", true); Engine.Frame(); return "paused";
            case "resume": Engine.SendToAll("OnApplicationPause", false); Engine.Frame(); return "resumed";
            case "look": return Look();
            case "where": return Where(arg);
            case "": return "";
            default: return "unknown command: " + parts[0];
        }
    }

    /// <summary>The newest active object named NAME, or whose path ends with NAME ("Parent/Child").</summary>
    public static GameObject Find(string name, Func<GameObject, bool> filter = null)
    {
        string[] path = name.Split('/');
        return Engine.Objects().Where(go => go.activeInHierarchy && Matches(go.transform, path) && (filter == null || filter(go))).LastOrDefault();
    }

    static bool Matches(Transform t, string[] path)
    {
        for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != path[i]) return false;
        return true;
    }

    static string Press(string name)
    {
        GameObject go = Find(name, g => g.GetComponent<Selectable>() != null);
        if (go == null) return "no active button " + name;
        var selectable = go.GetComponent<Selectable>();
        bool blocked = !selectable.interactable;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            var group = t.GetComponent<CanvasGroup>();
            if (group != null && !group.interactable) blocked = true;
        }
        if (blocked) return name + " is not interactable";
        Engine.Frame(() =>
        {
            if (selectable is Toggle toggle)
            {
                foreach (Transform sibling in go.transform.parent)
                    if (sibling != go.transform && sibling.GetComponent<Toggle>() != null) sibling.GetComponent<Toggle>().isOn = false;
                toggle.isOn = true;
            }
            else ((Button)selectable).onClick.Invoke();
        });
        return "pressed " + name;
    }

    static string Tap(string name)
    {
        GameObject go = Find(name);
        Camera cam = Camera.main;
        if (go == null || cam == null) return "no active object " + name;
        Vector3 screen = cam.WorldToScreenPoint(go.transform.position);
        Input.mousePosition = new Vector3(screen.x, screen.y, 0);
        Input.mouseDown = true;
        Engine.Frame();
        Input.mousePosition = new Vector3(screen.x, screen.y, 0);
        Input.mouseUp = true;
        Engine.Frame();
        bool inView = screen.z > 0 && screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height;
        return "tapped " + name + " at (" + (int)screen.x + ", " + (int)screen.y + ")" + (inView ? "" : ", off screen");
    }

    static string Turn(float degrees)
    {
        var pos = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = pos });
        Engine.Frame();
        float left = Math.Abs(degrees);
        while (left > 0)
        {
            float step = Math.Min(8f, left);
            left -= step;
            var delta = new Vector2(Math.Sign(degrees) * step, 0);
            pos = pos + delta;
            Input.touches.Add(new Touch { phase = left > 0 ? TouchPhase.Moved : TouchPhase.Ended, position = pos, deltaPosition = delta });
            Engine.Frame();
        }
        GameObject carrier = Find("CameraCarrier");
        return "dragged " + degrees.ToString(CultureInfo.InvariantCulture) + (carrier == null ? "" : ", view yaw " + carrier.transform.eulerAngles.y.ToString("0.0", CultureInfo.InvariantCulture));
    }

    static string Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds * 60);
        for (int i = 0; i < frames; i++) Engine.Frame();
        return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
    }

    static string Look()
    {
        var sb = new StringBuilder("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Engine.Objects().Where(g => g.activeInHierarchy))
        {
            var text = go.GetComponent<Text>();
            if (text != null && text.enabled) sb.Append("\ntext " + go.name + ": " + text.text.Replace("\n", " "));
            var sel = go.GetComponent<Selectable>();
            if (sel is Toggle toggle) sb.Append("\ntoggle " + go.name + (toggle.isOn ? " on" : " off"));
            else if (sel != null) sb.Append("\nbutton " + go.name + (sel.interactable ? "" : " (not interactable)"));
            foreach (CRT crt in go.GetComponents<CRT>())
                if (crt.enabled) sb.Append("\ncrt " + go.name + " noise " + crt.NoiseX.ToString("0.00", CultureInfo.InvariantCulture));
        }
        return sb.ToString();
    }

    static string Where(string name)
    {
        GameObject go = Find(name);
        if (go == null) return "no active object " + name;
        return name + " at " + go.transform.position + " yaw " + go.transform.eulerAngles.y.ToString("0.0", CultureInfo.InvariantCulture);
    }
}
