/*
 * Picks the "Clue" object's material from Clues by active language. It uses index 0 for "en" or
 * when no "SwitchLevel" object exists, and index 1 for "da". Any other language leaves the
 * material as it is.
 */
using UnityEngine;

public class LanguageCorrectTexture : MonoBehaviour {
	
	public Material[] Clues = new Material[2];
	
	// Use this for initialization
	void Start () {
		if(GameObject.Find("SwitchLevel")) {
			if(Translator.Instance.getActiveLang() == "en") {
				GameObject.Find("Clue").transform.renderer.material = Clues[0];
			} else if(Translator.Instance.getActiveLang() == "da") {
				GameObject.Find("Clue").transform.renderer.material = Clues[1];
			}
		} else {
			GameObject.Find("Clue").transform.renderer.material = Clues[0];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
