/*
 * Keeps one shared instance that maps keys to strings parsed from msgid and msgstr lines, and
 * image keys to textures. LoadLanguage splits the text at its detected line ending and passes each
 * line to ProcessLine. ProcessLine remembers the last msgid and stores it with the next msgstr.
 * LoadLanguage then rebuilds the image table from the keys given to SetImageKeys. A missing key
 * logs a warning, only once per key when warnOnlyOnce is set, and returns the key itself or a
 * fallback texture.
 */
using UnityEngine;
using System.Collections;

public class Translator
{
	static Translator instance;

	public bool warnOnlyOnce;

	Hashtable table = new Hashtable();
	Hashtable imageTable = new Hashtable();
	/// <summary>
	/// warned uses only its keys; every value is null.
	/// </summary>
	Hashtable warned = new Hashtable();

	string[] imageKeys = new string[0];
	
	string currentLang = "";
	string currentKey = "";
	
	int lineNumber =  0;
	
	Translator()
	{
		if(instance != null)
		{
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			return;
		}
		
		instance = this;
	}
	
	public string getActiveLang()
	{
		return this.currentLang;
	}
	
	public static Translator Instance
	{
		get
		{
			if(instance == null)
			{
				// The constructor assigns the static field itself, so the new object needs no
				// variable.
				new Translator();
			}
			
			return instance;
		}
	}
	
	public static string gettext(string key)
	{
		return Instance.Translate(key);
	}
	
	public string Translate(string key)
	{
		if(table.ContainsKey(key))
		{
			return table[key] as string;
		}
		
		if(warnOnlyOnce)
		{
			if(!HasWarned(key))
			{
				Debug.LogWarning("No translation for key: "+key);
			}
		}
		else
		{
			Debug.LogWarning("No translation for key: "+key);
		}
		
		return key;
	}
	
	public static Texture getimage(string key)
	{
		return Instance.TranslateImage(key);
	}
	
	public Texture TranslateImage(string key)
	{
		// Image entries carry the img: prefix that LoadLanguage adds, so lookups must add it too.
		string imageKey = "img:"+key;
		if(imageTable.ContainsKey(imageKey))
		{
			return imageTable[imageKey] as Texture;
		}
		

		if(warnOnlyOnce)
		{
			if(!HasWarned(imageKey))
			{
				Debug.LogWarning("No translation for image key: "+imageKey);
			}
		}
		else
		{
			Debug.LogWarning("No translation for image key: "+imageKey);
		}
		
		// A missing image falls back to the texture of the first image key, or null without keys.
		return imageKeys.Length > 0 ? imageTable["img:"+imageKeys[0]] as Texture : null;
	}
	
	public void SetImageKeys(string[] imageKeys)
	{
		this.imageKeys = imageKeys;
	}

	private bool HasWarned(string key)
	{
		if(warned.ContainsKey(key)) return true;
		
		warned.Add(key, null);
		return false;
	}
	
	public void LoadLanguage(TextAsset textAsset, Texture[] textures)
	{
		currentLang = textAsset.name;
		string text = textAsset.text;

		//cross platform Line ending detection
		string lineEnding;
		// CRLF is tested first, because text with CRLF line endings also contains a CR.
		if(text.IndexOf("\r\n") != -1) 
			lineEnding = "\r\n";
		else if (text.IndexOf("\r") != -1)
			lineEnding = "\r";
		else
			lineEnding = "\n";
		
		table.Clear();
		
		int startChar = 0;
		int endIndex = text.IndexOf(lineEnding, startChar);
		lineNumber = 0;
		
		while(endIndex != -1)
		{
			string line = text.Substring(startChar, (endIndex-startChar));
			ProcessLine(line);
			
			startChar = endIndex+lineEnding.Length;
			endIndex = text.IndexOf(lineEnding, startChar);
		}
		
		//add trailing line if neccessary
		string remainder = text.Substring(startChar, text.Length-startChar);
		// The text after the last line ending, or the whole text if there is none, is handled as
		// the final line.
		ProcessLine(remainder);
		
		//images
		imageTable.Clear();
		// textures is indexed by key position, so textures[i] belongs to imageKeys[i]; null
		// entries are left out.
		for (int i=0;i<imageKeys.Length;i++)
		{			
			if(textures[i] != null)
				imageTable.Add("img:"+imageKeys[i], textures[i]);
		}
	}
	
	void ProcessLine(string line)
	{
		line = line.Trim();
		lineNumber++;
		
		if(line.Length == 0) return;
		if(line[0] == '#') return; //comment line
		
		if(line.IndexOf("msgid ") == 0)
		{
			// For example, the line msgid "Start" gives the key Start, since TrimString skips the
			// space and strips both quotes.
			currentKey = TrimString(line, 6);
			if(currentKey == "")
				Debug.LogWarning("Empty key found in translation file "+currentLang+", line "+lineNumber+": "+line);
			
		} else if (line.IndexOf("msgstr ") == 0)
		{
			if(currentKey == "")
			{
				Debug.LogError("msgstr without msgid at translation file "+currentLang+", line "+lineNumber+": "+line);
				return;
			}
			
			string text = TrimString(line, 7);
			// currentKey stays set after use, so a second msgstr under the same msgid adds the
			// same key again, and Hashtable.Add throws on it.
			table.Add(currentKey, text);
		}
		else
		{
			Debug.LogError("Unknown line read from translation file "+currentLang+", line "+lineNumber+": "+line);
		}

	}
	
	string TrimString(string str, int startIndex)
	{
		while(startIndex <= str.Length && (str[startIndex] == ' ' || str[startIndex] == '\t'))
			startIndex++;
		
		if(str[startIndex] == '"')
			startIndex++;

		int end = str.Length;
		while(end >= startIndex && (str[end-1] == ' ' || str[end-1] == '\t'))
			end--;
		
		if(str[end-1] == '"')
			end--;
		
		if(end <= startIndex) return "";
		
		return str.Substring(startIndex, end-startIndex);
	}
} 
