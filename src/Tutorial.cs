/*
 * Pages through a tutorial in a scroll view. Next and Prev move currentPage between 0 and MaxPage,
 * hide Prev on the first page and Next on the last, and tell the scroller which page to show.
 * Close destroys the window and, unless SetInit was called first, sets the stage status to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

    [SerializeField]
    private Sprite sprit;

    private bool PlayerOpened;

    [SerializeField]
    private Transform Content;

    [SerializeField]
    private int currentPage;

    [SerializeField]
    private GameObject NextButton;

    [SerializeField]
    private GameObject PrevButton;

    [SerializeField]
    PageScrollRect scrl;

    int MaxPage = 7;

    void Start()
    {
        // Resets the horizontal scroll to the first page and keeps y and z unchanged.
        Content.localPosition = new Vector3(0, Content.localPosition.y, Content.localPosition.z);
        PrevButton.SetActive(false);

    }

    public void Next()
    {
        if (currentPage == 0)
        {
            PrevButton.SetActive(true);
        }

        currentPage += 1;

        // With MaxPage 7 there are eight pages, 0 to 7. Reaching 7 hides Next, so paging cannot go
        // past the last page.
        if (currentPage == MaxPage)
        {
            NextButton.gameObject.SetActive(false);
        }

        scrl.PageNext(currentPage);
    }

    public void Prev()
    {
        if (currentPage == MaxPage)
        {
            NextButton.SetActive(true);
        }
        currentPage -= 1;

        if (currentPage == 0)
        {
            PrevButton.SetActive(false);
        }

        scrl.PageNext(currentPage);
    }

    public void SetInit()
    {
        PlayerOpened = true;
    }

    public void Close()
    {
        if (!PlayerOpened)
        {
            StageStatusManager.GetInstance().StatusChange(0);
        }
        else
        {

        }

        SoundManager.GetInstance().CancelSE();
        Destroy(this.gameObject);
    }

    void Awake()
    {
        sprit = Resources.Load<Sprite>("Sprite/title/config_box");
    }

    public void Init(int stage, int page)
    {
    
    }


}
