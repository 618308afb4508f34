/*
 * At start, gives the Translator singleton its image keys and the first language's text and
 * images, and it switches languages by name. The position of a name in languages picks the text
 * asset and image array at the same index. Only two image arrays are registered.
 */
using UnityEngine;
using System.Collections.Generic;

public class TranslationController : MonoBehaviour
{
	public bool warnOnlyOnce = false;

	private bool languageLoaded = false;

	public string[] languages = new string[2];

	public TextAsset[] textTranslations = new TextAsset[1];

	
	public string[] imageKeys = new string[0];

	public Texture[] imagesLanguage0 = new Texture[0];

	public Texture[] imagesLanguage1 = new Texture[0];

	public Texture[] flags = new Texture[2];
	
	private List<Texture[]> imagesList = new List<Texture[]>();

	public Texture[] flagsHover = new Texture[2];
	

	
	// Use this for initialization
	void Start ()
	{
		Initialize();
	}

	public void Initialize()
	{
		// Initialize can also be called from outside; the flag keeps the image arrays from being
		// added twice.
		if(languageLoaded) return;

		imagesList.Add(imagesLanguage0);
		imagesList.Add(imagesLanguage1);
		
		Translator.Instance.SetImageKeys(imageKeys);
		Translator.Instance.LoadLanguage(textTranslations[0], imagesList[0]);
		Translator.Instance.warnOnlyOnce = this.warnOnlyOnce;

		languageLoaded = true;
	}
	
	public void SetLanguage(string lang)
	{
		for (int i=0;i<languages.Length;i++)
		{			
			if(languages[i] == lang)
			{
				Translator.Instance.LoadLanguage(textTranslations[i], imagesList[i]);
				
				Translator.Instance.warnOnlyOnce = this.warnOnlyOnce;
				
				languageLoaded = true;

				return;			
			}
		}
		
		// A name that matches nothing leaves the current language loaded.
		Debug.LogError("Couldn't load translations for language: "+lang);
	}
}
