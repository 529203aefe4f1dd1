/*
 * Drives a two-page tutorial: the next button shows on the first page and the prev button on the
 * second. Each button moves PageScrollRect to page index 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollTutorial : MonoBehaviour {

	[SerializeField]
	PageScrollRect scrl;

	[SerializeField]
	GameObject nextButton;

	[SerializeField]
	GameObject prevButton;

	int currentPage;	
	// Use this for initialization
	void Start () {
		SetButtonActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Exactly one of the two buttons is active at any time.
	/// </summary>
	void SetButtonActive(bool isnext ){
		nextButton.SetActive(isnext);
		prevButton.SetActive(!isnext);
	}

	public void Next(){
		SetButtonActive(false);
		scrl.PageNext (1);

	}
	public void Prev(){
		SetButtonActive (true);
		scrl.PageNext (0);
	}

}
