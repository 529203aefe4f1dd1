/*
 * Shows picked-up items as images under this object, with a counter of items left. ItemCounterInit
 * sets the count and hides the counter when the count is not positive. Each CreateNewSetItem call
 * adds one image and lowers the count, and Reflesh destroys every child object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickUpedView : MonoBehaviour {
    private Transform PickParent;

    [SerializeField]
    Sprite[] ItemSprits;

    [SerializeField]
    Text ItemCounter;

    [SerializeField]
    GameObject ItemCountObject;

    int count;


    // Use this for initialization
    public void ItemCounterInit(int _count)
    {
        Debug.Log("item count "+_count);
        if (_count > 0)
        {
            ItemCountObject.SetActive(true);
            ItemCounter.text = _count.ToString();
            count = _count;
        }
        else
        {
            ItemCountObject.SetActive(false);
        }
    }

    public void Reflesh() {
        foreach (Transform ch in gameObject.transform)
        {
            Destroy(ch.gameObject);
        }
    }

	public void CreateNewSetItem (int no) {

        if (no > 0)
        {
            // no is 1-based, and 0 or less adds nothing, so item 1 uses ItemSprits[0].
            no--;


            GameObject ItemImage = new GameObject();
            ItemImage.transform.parent = gameObject.transform;
            ItemImage.AddComponent<Image>().sprite = ItemSprits[no];
            count--;
            ItemCounter.text = count.ToString();
        }
    }

    void Start(){
    }

    void Update(){
    }
}
