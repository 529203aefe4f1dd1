/*
 * Shows a random tip when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TipsMessage : MonoBehaviour {

    [SerializeField]
    Text tipMessage;

    [SerializeField, Multiline(3)]
    List<string> TipMessages = new List<string>();

	// Use this for initialization
	void Start () {
        // Integer Range excludes the max, so any index fits a non-empty list.
        int rand = Random.Range(0, TipMessages.Count);
        tipMessage.text = TipMessages[rand];
	}
	
}
