using UnityEngine;

/// <summary>
/// Moves its content one page width per page.
/// </summary>
public class PageScrollRect : MonoBehaviour {

	[SerializeField]
	Transform content;

	public void PageNext(int page){
		float width = GetComponent<RectTransform> ().rect.width;
		content.localPosition = new Vector3 (-width * page, content.localPosition.y, content.localPosition.z);
	}
}
