/*
 * Watches each frame's key presses for typed letter sequences that trigger shortcuts: choosing a
 * level, skipping ahead a level, solving the easy or hard code lock, and, in Level1 only,
 * switching the tutorial off. Each detector keeps its own count of matched letters and sees the
 * same key press. A shared letter can therefore advance several counts at once, while a letter a
 * detector doesn't list resets that detector's count.
 */
using UnityEngine;

public class 
Cheat : MonoBehaviour {
	private int levelCounter;
	private int tutorialCount;
	private int nextLevelCheetCount;
	private int EasyLockCheetCounter;
	private int HardLockCheetCounter;

	private Manager _manager;
	private SimpleMove _simpleMove;
	private DrumDataCheck _drumDataCheck;
	// Use this for initialization
	void Start () {
		// Lady and CodeLockMain must exist in every scene using this component. SwitchLevel may be
		// absent, leaving _manager null, which the level branches check before use.
		_simpleMove = (SimpleMove) GameObject.Find("Lady").GetComponent(typeof(SimpleMove));
		_drumDataCheck = (DrumDataCheck) GameObject.Find("CodeLockMain").GetComponent(typeof(DrumDataCheck));
		if(GameObject.Find("SwitchLevel")){
			_manager = (Manager) GameObject.Find("SwitchLevel").GetComponent(typeof(Manager));		
		}
	}
	
	// Update is called once per frame
	void Update () {
		checkLevel();
		nextLevelCheet();
		EasyLockCheet();
		HardLockCheet();

		if(Application.loadedLevelName == "Level1" ){
			checkTutorial();
		}
	}

	/// <summary>
	/// Counts through t,u,t,o,r,i,a,l,o,f,f. A listed letter pressed out of turn leaves the count
	/// as it is, and only unlisted keys reset it, so typing tutorialof and then a keeps step 10.
	/// </summary>
	void checkTutorial(){

		if(Input.GetKeyDown("t")){
			if(tutorialCount == 0){
				tutorialCount++;
			}else if(tutorialCount == 2){	
				tutorialCount++;
			}

		}else if(Input.GetKeyDown("u")){
			if(tutorialCount == 1){
				tutorialCount++;
			}

		}else if(Input.GetKeyDown("o")){
			if(tutorialCount == 3){
				tutorialCount++;
			}else if(tutorialCount == 8){
				tutorialCount++;
			}

		}else if(Input.GetKeyDown("r")){
			if(tutorialCount == 4){
				tutorialCount++;
			}

		}else if(Input.GetKeyDown("i")){
			if(tutorialCount == 5){
				tutorialCount++;
			}
		
		}else if(Input.GetKeyDown("a")){
			if(tutorialCount == 6){
				tutorialCount++;
			}
			
		}else if(Input.GetKeyDown("l")){
			if(tutorialCount == 7){
				tutorialCount++;
			}
		
		}else if(Input.GetKeyDown("f")){
			if(tutorialCount == 9){
				tutorialCount++;
			}else if( tutorialCount == 10){
				tutorialCount++;
				// Step 11 matches no branch, so TutorialOff runs once until a reset.
				_simpleMove.TutorialOff();
			}
		}else if(Input.anyKeyDown){
			tutorialCount = 0;
		}
			
	}

	/// <summary>
	/// Counts through l,f,k,m,i, and t then calls LoadNextLevelFast.
	/// </summary>
	void nextLevelCheet(){

		if(Input.GetKeyDown("l")){
			if(nextLevelCheetCount == 0){
				nextLevelCheetCount++;
			}
			
		}else if(Input.GetKeyDown("f")){
			if(nextLevelCheetCount == 1){
				nextLevelCheetCount++;
			}		
		}else if(Input.GetKeyDown("k")){
			if(nextLevelCheetCount == 2){
				nextLevelCheetCount++;
			}
		}else if(Input.GetKeyDown("m")){
			if(nextLevelCheetCount == 3){
				nextLevelCheetCount++;
			}

		}else if(Input.GetKeyDown("i")){
			if(nextLevelCheetCount == 4){
				nextLevelCheetCount++;
			}

		}else if(Input.GetKeyDown("t") && nextLevelCheetCount == 5){
			_simpleMove.LoadNextLevelFast();

		}else if(Input.anyKeyDown){
			nextLevelCheetCount =0;

		}

		
	}


	/// <summary>
	/// Counts through l,e,v,e,l to 5, with the l and e branches each serving two steps: the first l
	/// moves 0 to 1 and the second moves 4 to 5.
	/// </summary>
	void checkLevel(){

		if(Input.GetKeyDown("l")){ //Level
			if(levelCounter == 0){
				levelCounter++;
			}else if( levelCounter == 4){
				levelCounter++;
			}
		}else if(Input.GetKeyDown("e")){ //Level
			if(levelCounter == 1){
				levelCounter++;
			}else if( levelCounter == 3){
				levelCounter++;
			}
		}else if(Input.GetKeyDown("v")){ //Level
			if(levelCounter == 2){
				levelCounter++;
			}
		}else if( (levelCounter == 5) && Input.GetKeyDown("1")){ //Level Select
			if(_manager != null){
				_manager.LevelIndex = 0;
			}
			Application.LoadLevel("Level1");
		}else if( (levelCounter == 5) && Input.GetKeyDown("2")){
			if(_manager != null){
				_manager.LevelIndex = 1;}
			Application.LoadLevel("Level2");
		}else if( (levelCounter == 5) && Input.GetKeyDown("3")){
			if(_manager != null){
				_manager.LevelIndex = 2;}
			Application.LoadLevel("Level3");
		}else if( (levelCounter == 5) && Input.GetKeyDown("4")){
			if(_manager != null){
				_manager.LevelIndex = 3;}
			Application.LoadLevel("Level4");
		}else if( (levelCounter == 5) && Input.GetKeyDown("5")){
			if(_manager != null){
				_manager.LevelIndex = 4;}
			Application.LoadLevel("Level5");
		}else if( (levelCounter == 5) && Input.GetKeyDown("6")){
			if(_manager != null){
				_manager.LevelIndex = 5;}
			Application.LoadLevel("Level6");
		}else if( (levelCounter == 5) && Input.GetKeyDown("7")){
			if(_manager != null){
				_manager.LevelIndex = 6;}
			Application.LoadLevel("End");
		}else if(Input.anyKeyDown){ //reset
			levelCounter = 0;
		}

	}

	/// <summary>
	/// Typing e,a,s and then y calls EasyLockControll, and like the next-level sequence it repeats
	/// on further y presses.
	/// </summary>
	void EasyLockCheet(){
		if(Input.GetKeyDown("e")){
			if(EasyLockCheetCounter == 0){
				EasyLockCheetCounter++;
			}
		}else if(Input.GetKeyDown("a")){
			if(EasyLockCheetCounter == 1){
				EasyLockCheetCounter++;
			}
		}else if(Input.GetKeyDown("s")){
			if(EasyLockCheetCounter == 2){
				EasyLockCheetCounter++;
			}
		}else if(Input.GetKeyDown("y") && EasyLockCheetCounter == 3){
			_drumDataCheck.EasyLockControll();
		}else if(Input.anyKeyDown){
			EasyLockCheetCounter =0;
		}



	}

	/// <summary>
	/// Typing h,a,r and then d calls HardLockControll, repeating the same way.
	/// </summary>
	void HardLockCheet(){
		if(Input.GetKeyDown("h")){
			if(HardLockCheetCounter == 0){
				HardLockCheetCounter++;
			}
		}else if(Input.GetKeyDown("a")){
			if(HardLockCheetCounter == 1){
				HardLockCheetCounter++;
			}
		}else if(Input.GetKeyDown("r")){
			if(HardLockCheetCounter == 2){
				HardLockCheetCounter++;
			}
		}else if(Input.GetKeyDown("d") && HardLockCheetCounter == 3){
			_drumDataCheck.HardLockControll();
		}else if(Input.anyKeyDown){
			HardLockCheetCounter =0;
		}
		
		
		
	}
}
