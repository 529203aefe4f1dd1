/*
 * Drives the fading message window for a stage's opening, in-play and ending text, and tells
 * StageStatusManager when reading ends. SetMessage loads the stage's strings from MessageLoader.
 * Opening, Ending or GenerateStageMessage then picks a message type and calls OpenWindow, which
 * fades the window in and starts nextTextView. Each PushNext fades the current page out and the
 * next one in until the pages run out, then CloseWindow fades the window out. The flags isReading,
 * isWIndowFading and fading stop a second open or tap from starting overlapping coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageMessageManager : MonoBehaviour
{
    static StageMessageManager instance;
    StageStatusManager ssManager;

    CanvasGroup MessageWindow;
    Text NoteText;
    [SerializeField]
    MessageType currentType;
    /// <summary>
    /// The numeric values are never used as indexes. The type only chooses which array GetPageCount
    /// and GetNextText read.
    /// </summary>
    enum MessageType
    {
        Opening = 0,
        Playing = 1,
        End = 2,
    }
    /// <summary>
    /// The alpha step per frame. At 0.15 a fade takes seven frames: alpha goes 0, 0.15 and so on up
    /// to 0.9, then passes 1 and the loop exits.
    /// </summary>
    [SerializeField]
    float deltaAlpha = 0.15f;
    /// <summary>
    /// fading guards page turns and isWIndowFading guards the window fade. isReading stays true
    /// from OpenWindow until WindowClose finishes.
    /// </summary>
    bool fading;
    bool isWIndowFading;
    public bool isReading;
    [SerializeField]
    int playingNotePage;

    MessageInfo mesinfo;

    [SerializeField]
    float delay;
    [SerializeField]
    int currentPage;
    [SerializeField]
    int maxpage;
    [SerializeField]
    string stageTitle;
    [SerializeField]
    string charactorName;

    [SerializeField, TextArea(1, 6)]
    string[] OpeningMessage;
    [SerializeField, TextArea(1, 6)]
    string[] PlayingMessage;
    [SerializeField, TextArea(1, 6)]
    string[] EndMessage;
    [SerializeField]
    string deadEnd;
    [SerializeField, TextArea(1, 6)]
    string GameOverMessage;
    [SerializeField]
    Image skipButton;
    bool skipfaded = false;
    public void GenerateStageMessage(int _pageno)
    {
        // Returns while a message is already showing, so an in-play note never interrupts another
        // message.
        if (isReading) return;
        // -1 tells nextTextView that this is the first page, so it skips the fade-out and loads
        // playingNotePage.
        currentPage = -1;
        playingNotePage = _pageno;
        currentType = MessageType.Playing;
        OpenWindow();
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        ssManager = GameObject.Find("StageStatusManager").GetComponent<StageStatusManager>();
        MessageWindow = GameObject.Find("Message").GetComponent<CanvasGroup>();
        NoteText = MessageWindow.transform.FindChild("Text").GetComponent<Text>();
    }
    void Start()
    {
        MessageWindow.alpha = 0f;
        MessageWindow.interactable = false;
        // Opening stays the type until another call changes it.
        currentType = MessageType.Opening;
    }

    public void SetMessage(int stageno)
    {
        Debug.Log("Create Message " + stageno);
        // Must run before Opening or Ending, because GetPageCount reads the array lengths set
        // here.
        mesinfo = MessageLoader.GetInstance().GetStageMessageInfo(stageno);

        charactorName = mesinfo.charactorName;
        OpeningMessage = mesinfo.OpningMessage;
        PlayingMessage = mesinfo.PlayingMessage;
        EndMessage = mesinfo.EndMessage;
        stageTitle = mesinfo.stageTitle;
        deadEnd = mesinfo.deadEnd;
        GameOverMessage = mesinfo.GameOverMessage;
    }

    public static StageMessageManager GetInstance()
    {
        return instance;
    }
    void OpenWindow()
    {
        if (isReading) return;
        if (isWIndowFading) return;
        // maxpage is fixed when the window opens. Opening and End use their array's length; an
        // in-play note always has one page.
        maxpage = GetPageCount();
        isReading = true;
        // The skip button starts invisible and ignores taps. nextTextView fades it in together
        // with the first page.
        skipButton.color = new Color(1f, 1f, 1f, 0f);
        skipfaded = false;
        skipButton.raycastTarget = false;
        StartCoroutine(cor_OpenWindow());
    }
    int GetPageCount()
    {
        int ret = 1;
        switch (currentType)
        {
            case MessageType.Opening:
                ret = OpeningMessage.Length;
                break;
            case MessageType.End:
                ret = EndMessage.Length;
                break;
            case MessageType.Playing:
                ret = 1;
                break;
            default:
                ret = 1;
                break;
        }
        return ret;
    }
    IEnumerator cor_OpenWindow()
    {
        isWIndowFading = true;
        currentPage = -1;
        NoteText.text = string.Empty;
        // Waits for the window fade-in to finish, which clears isWIndowFading, before the first
        // page is shown.
        yield return StartCoroutine("WindowOpen");
        StartCoroutine("nextTextView");
    }
    public void Opening()
    {
        currentType = MessageType.Opening;
        OpenWindow();
    }
    public void Ending()
    {
        currentType = MessageType.End;
        OpenWindow();
    }

    public string GetCharactorName()
    {
        return charactorName;
    }
    public string GetDeadEndName()
    {
        // Two spaces separate the character name from the dead-end text.
        return charactorName + "  " + deadEnd;
    }
    public string GetDeadEndMessage()
    {
        return GameOverMessage;
    }

    public string GetStageCaseNo()
    {
        return stageTitle;
    }
    public void CloseWindow()
    {
        // Only one window fade runs at a time, so a close requested during the opening fade is
        // dropped.
        if (isWIndowFading) return;
        isWIndowFading = true;
        // Blanks the text before the fade-out starts.
        NextText(true);
        StartCoroutine("WindowClose");
    }
    public void PushNext(bool Skip = false)
    {
        SoundManager.GetInstance().NextSE();
        // Skip closes the window at once, whatever page is showing. WindowClose then reports the
        // end in the usual way.
        if (Skip)
        {
            CloseWindow();
            return;
        }
        // Taps while the window is still fading in are ignored; cor_OpenWindow shows the first page.
        if (fading || isWIndowFading)
        {
            Debug.Log("isFading");
            return;
        }
        // Stays set until nextTextView reaches its end, so taps during a page fade do nothing.
        fading = true;
        // The text stops taking raycasts while the page changes. nextTextView turns this back on
        // once the new page is fully visible.
        NoteText.raycastTarget = false;
        StartCoroutine("nextTextView");
    }
    IEnumerator WindowOpen()
    {
        // Input is enabled before the fade-in, so the window blocks clicks under it from the first
        // frame.
        MessageWindow.interactable = true;
        MessageWindow.blocksRaycasts = true;
        float _alpha = 0f;
        while (_alpha < 1f)
        {
            MessageWindow.alpha = _alpha;
            _alpha += deltaAlpha;
            yield return new WaitForEndOfFrame();
        }
        MessageWindow.alpha = 1f;
        isWIndowFading = false;
    }
    IEnumerator WindowClose()
    {
        float _alpha = 1f;
        while (_alpha > 0f)
        {
            MessageWindow.alpha = _alpha;
            _alpha -= deltaAlpha;
            yield return new WaitForEndOfFrame();
        }
        Debug.Log("Window Close  Window Close");
        // Opening and ending reads move the stage state forward, which ends StageStatusManager's
        // wait loop. An in-play note instead resumes play through ReadEnd.
        if (currentType != MessageType.Playing)
        {
            ssManager.StatusChange();
        }
        else
        {
            StageStatusManager.GetInstance().ReadEnd();
        }
        // The flags are cleared only after the fade-out, so no new message can open while it runs.
        isWIndowFading = false;
        isReading = false;
        MessageWindow.alpha = 0f;
        MessageWindow.blocksRaycasts = false;
        MessageWindow.interactable = false;
    }
    IEnumerator nextTextView()
    {
        Color cog = NoteText.color;
        // The old page is faded out only from the second page on; right after opening, currentPage
        // is still -1.
        if (currentPage >= 0)
        {
            float _alpha = 1f;
            while (_alpha > 0f)
            {
                NoteText.color = new Color(cog.r, cog.g, cog.b, _alpha);
                _alpha -= deltaAlpha;
                yield return new WaitForEndOfFrame();
            }
            NoteText.color = new Color(cog.r, cog.g, cog.b, 0f);
        }
        if (currentType == MessageType.Playing)
        {
            // An in-play note has one page. The first call shows PlayingMessage[playingNotePage],
            // and the next PushNext takes the else branch and closes the window.
            if (currentPage < 0)
            {
                currentPage = playingNotePage;
                NextText();
                float _alpha = 0f;
                while (_alpha < 1f)
                {
                    NoteText.color = new Color(cog.r, cog.g, cog.b, _alpha);
                    Debug.Log("skip " + skipfaded);
                    _alpha += deltaAlpha;
                    yield return new WaitForEndOfFrame();
                }
                NoteText.color = new Color(cog.r, cog.g, cog.b, 1f);
                NoteText.raycastTarget = true;
            }
            else
            {
                CloseWindow();
            }
        }
        else
        {
            // Pre-increment, so -1 becomes page 0. With maxpage 3 the window opens on page 0, two
            // taps show pages 1 and 2, and the third tap closes it.
            if ((++currentPage) < maxpage)
            {
                NextText();
                float _alpha = 0f;
                while (_alpha < 1f)
                {
                    NoteText.color = new Color(cog.r, cog.g, cog.b, _alpha);
                    // The skip button fades in only alongside the first page; after that,
                    // skipfaded keeps it solid.
                    if (!skipfaded)
                    {
                        skipButton.color = new Color(cog.r, cog.g, cog.b, _alpha);
                    }
                    _alpha += deltaAlpha;
                    yield return new WaitForEndOfFrame();
                }
                if (!skipfaded)
                {
                    skipfaded = true;
                    skipButton.raycastTarget = true;
                    skipButton.color = Color.white;
                }
                NoteText.color = new Color(cog.r, cog.g, cog.b, 1f);
                NoteText.raycastTarget = true;
            }
            else
            {
                CloseWindow();
            }
        }
        // Also reached after CloseWindow, so fading is always cleared for the next message.
        fading = false;
    }
    void NextText(bool close = false)
    {
        // close blanks the text instead of reading currentPage, which may by then equal maxpage,
        // one past the last page.
        NoteText.text = close ? string.Empty : GetNextText();
    }
    string GetNextText()
    {
        string ret = string.Empty;
        switch (currentType)
        {
            case MessageType.Opening:
                // currentPage must be a valid index for the chosen array. For in-play notes it is
                // the page passed to GenerateStageMessage.
                ret = OpeningMessage[currentPage];
                break;
            case MessageType.Playing:
                ret = PlayingMessage[currentPage];
                break;
            case MessageType.End:
                ret = EndMessage[currentPage];
                break;
            default:
                break;
        }
        return ret;
    }

    public string GetOpningMessage(int raw)
    {
        string ret = string.Empty;
        // An index at or past the end gives an empty string.
        if (raw < OpeningMessage.Length)
        {
            ret = OpeningMessage[raw];
        }
        return ret;
    }

    public string GetPlayingMessage(int raw)
    {
        string ret = string.Empty;
        if (raw < PlayingMessage.Length)
        {
            ret = PlayingMessage[raw];
        }
        return ret;
    }

    /// <summary>
    /// Reads EndMessage; the overload with no parameter returns GameOverMessage instead.
    /// </summary>
    public string GetDeadEndMessage(int raw)
    {
        string ret = string.Empty;
        if (raw < EndMessage.Length)
        {
            ret = EndMessage[raw];
        }
        return ret;
    }
}
