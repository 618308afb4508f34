/*
 * Drives the game's flow as a state machine: language choice, an in-game movie, level loading,
 * play and credits. OnGUI draws per state (the flag picker, the movie prompt, the scrolling
 * credits), while Update performs the timed scene change for NextLevel. Other code moves it on
 * through GoToNextLevel, myActiveState and LevelIndex. Start expects a TranslationController, an
 * AudioMouseEvents and an AudioSource on the same object. It logs an error for each one missing
 * and copies the flag textures and language codes from the TranslationController.
 */
using UnityEngine;

public class Manager : MonoBehaviour {
	
	public enum ActiveState {
        ChooseLang,
		InGameMovie,
        NextLevel,
        InGame,
        Credits,
        done
    };
    /// <summary>
    /// Hidden in Start and shown only while the state is InGameMovie.
    /// </summary>
    public MovieControl inGameMovie;
	
    ActiveState state;
    Texture[] flags;
    Texture[] flagsHover;
    string[] languages;
    TranslationController translationControl;
	
    AudioMouseEvents audioEvents;
	
    string hover;
    string lastHover = "";
    bool playedFlag1 = false;
    bool playedFlag2 = false;
    /// <summary>
    /// Scene names in load order. ToNextLevel advances levelIndex and loads levels[levelIndex].
    /// </summary>
    private string[] levels = new string[] { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "End" };
	
    int levelIndex;
    /// <summary>
    /// Earliest time the next scene change may run. It starts at 0, so the first NextLevel frame
    /// loads at once, and later changes wait 2.5 s after the previous one.
    /// </summary>
    float nextLevelCheck;
    float levelChangeDelay = 2.5f;
	
    //For credits
    float endScreenY;
    public float creditsSpeed = 20f;

    AudioSource audioSrc;
    private bool gameReloaded = false;

    //Properties:
    public ActiveState myActiveState
    {
        set
        {
            state = value;
        }
    }
    public int LevelIndex
    {
        set
        {
            levelIndex = value;
        }
    }    

	// Use this for initialization
    void Start()
    {
        // Kept alive across scene loads, except when started in "End". In "End", Update destroys
        // it on Jump and then loads "Start".
        if (Application.loadedLevelName != "End")
        {
            DontDestroyOnLoad(this.gameObject);
        }
        inGameMovie.gameObject.SetActiveRecursively(false);
        translationControl = GetComponent(typeof(TranslationController)) as TranslationController;
        audioEvents = GetComponent(typeof(AudioMouseEvents)) as AudioMouseEvents;
        audioSrc = GetComponent(typeof(AudioSource)) as AudioSource;

        if (translationControl == null)
        {
            Debug.LogError("You need to attach a TranslationController to the Manager");
        }
        if (audioEvents == null)
        {
            Debug.LogError("You need to attach an AudioMouseEvents to the Manager");
        }
        if (audioSrc == null)
        {
            Debug.LogError("You need to attach an AudioSource to the Manager");
        }

        flags = translationControl.flags;
        flagsHover = translationControl.flagsHover;
        languages = translationControl.languages;
        translationControl.Initialize();
        // Starts at −1 so the first increment in ToNextLevel loads levels[0], "Level1".
        levelIndex = -1;


        // Credits start at the screen's bottom row and scroll upward from there.
        endScreenY = Screen.height - 1;

        gameReloaded = false;

    }
	
    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevelName == "End" && Input.GetAxis("Jump") > 0f)
        {
            Debug.Log("load");
            Destroy(this.gameObject);
            Application.LoadLevel("Start");
        }

        // Only NextLevel does work here; the other states are handled in OnGUI.
        switch (state)
        {
            case ActiveState.NextLevel:

                if (Time.time > nextLevelCheck)
                {
                    nextLevelCheck = Time.time + levelChangeDelay;
                    ToNextLevel();
                }

                break;

            case ActiveState.ChooseLang:
                break;
			case ActiveState.InGameMovie:
				break;
            case ActiveState.InGame:
                break;
            case ActiveState.Credits:
                break;


        }

    }
	
    void DisableCursor()
    {
        Screen.showCursor = false;
        Screen.lockCursor = true;
    }
	
    void OnGUI()
    {
        // Resets to Unity's default skin on every GUI call.
        GUI.skin = null;
		
        switch (state)
        {
            case ActiveState.ChooseLang:
                ChooseLangGUI();
                break;
            case ActiveState.NextLevel:
                break;
            case ActiveState.InGame:
                break;
			case ActiveState.InGameMovie:
				PlayInGameMovie();
				break;
            case ActiveState.Credits:
                ShowCredits();
                break;

        }
        // Runs after the state's controls, so GUI.tooltip already reflects this event's hovered
        // flag.
        HandleHoverSoundEvents();
		
    }
	
    public void GoToNextLevel() {
        state = ActiveState.NextLevel;
    }
    private void ShowCredits()
    {
        Texture credits = Translator.getimage("credits");
        // OnGUI runs for several events a frame; the credits scroll once a frame, on Repaint.
        if (Event.current.type == EventType.Repaint)
        {
            endScreenY -= creditsSpeed * Time.deltaTime;
        }
        // Height keeps the texture's aspect ratio at half the screen width.
        Rect cred = new Rect(-25, endScreenY, Screen.width * 0.5f, 0.5f * Screen.width * ((float)credits.height / credits.width));
        GUI.DrawTexture(cred, credits);

        // Once the texture's top is 3300 pixels above the screen, the state becomes done, which
        // OnGUI draws nothing for.
        if (endScreenY <= -3300)
        {
            state = ActiveState.done;
        }
        Debug.Log(endScreenY);
    }

    // One flag per language, side by side in the middle of the screen; the tooltip "Flag" + i is
    // what HandleHoverSoundEvents reads.
    private void ChooseLangGUI()
    {
        for (int i = 0; i < flags.Length; i++)
        {
            // Flags are 200 wide with a 20 gap and centred as a row. Example: two flags on a
            // 1024-wide screen start at x 292 and 512.
            Rect flagRect = new Rect(Screen.width / 2 - flags.Length * 110 + i * 220, Screen.height / 2 - 60, 200, 120);
            // The hover test uses the current event's mouse position directly, so the hover
            // texture and the selection work without a button control.
            bool hovered = flagRect.Contains(Event.current.mousePosition);
            GUI.Label(flagRect, new GUIContent(hovered ? flagsHover[i] : flags[i], "Flag" + i));
            if (hovered && Select())
            {
                audioEvents.PlayFlagClickSound();
                LoadLanguage(languages[i]);
            }
        }
    }

    bool Select()
    {
        // Keys count only on the frame they are pressed, while the mouse counts for as long as
        // button 0 is held.
        return Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButton(0);
    }
    bool Escape()
    {
        return Input.GetKeyDown(KeyCode.Space);
    }

	private void PlayInGameMovie(){
		Rect expectedSize = new Rect(
			Screen.width/2-140, //center horizontaly
			Screen.height-20, //20 from bottom
			2*140, //twice the width of the message
			2*50  //twice the height
		);
        GUI.Label(expectedSize, Translator.gettext("Escape"));
		if(inGameMovie == null){
			Debug.LogError("null in game movie");
			return;
		}
		// The movie is activated and started on the first OnGUI call after entering this state.
		// Space or the end of playback hides it and hands over to NextLevel.
		if(!inGameMovie.gameObject.active){
			inGameMovie.gameObject.SetActiveRecursively(true);
			inGameMovie.PlayMovie();
		}
		if(Escape() || !inGameMovie.IsPlaying() ){
			inGameMovie.gameObject.SetActiveRecursively(false);
			state = ActiveState.NextLevel;
		}
	}
	
    private void ToNextLevel()
    {

        Debug.Log("state");
        // Increments before loading, so the first call after Start loads "Level1", and then the
        // state becomes InGame until something calls GoToNextLevel again.
        levelIndex++;

			Application.LoadLevel(levels[levelIndex]);
			state = ActiveState.InGame;
		
		
    }

    private void LoadLanguage(string lang)
    {
        translationControl.SetLanguage(lang);
		// Choosing a language leads to the movie, which then leads to NextLevel and "Level1".
		state = ActiveState.InGameMovie;
		
    }
	
	
    private void HandleHoverSoundEvents()
    {
        hover = GUI.tooltip;
		
        // Acts only on Repaint when the tooltip changes. Example: moving onto Flag0 from nothing
        // plays the US sound. Moving off resets both played flags, because lastHover was not
        // empty, so entering Flag0 again plays the sound again.
        if (Event.current.type == EventType.Repaint && hover != lastHover)
        {
            if (lastHover != "")
            {
                playedFlag1 = false;
                playedFlag2 = false;
            }
			
            if (hover == "Flag0" && !playedFlag1)
            {
                audioEvents.PlayUSSound();
                playedFlag1 = true;
            }
            else if (hover == "Flag1" && !playedFlag2)
            {
                audioEvents.PlayDKSound();
                playedFlag2 = true;
            }
			
            lastHover = hover;
			
        }
    }

    private void LevelSwitch()
    {
        // F11 sets NextLevel, so the next Update loads the following scene.
        if (Input.GetKeyDown(KeyCode.F11))
        {
            GoToNextLevel();
        }
    }
}
