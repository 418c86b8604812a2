/*
 * Runs the menus, the name and colour selection, the board-size choice and the scene changes, and
 * keeps the players' chosen materials and names in static fields so they outlive scene loads.
 * Update checks the active scene name every frame: in the selection scene it copies the typed
 * names and shows one shape preview picked by x; in the level scenes it re-tints the player labels
 * and the background while a ChancesManager flag is set; Escape pauses, returns to the menu or
 * quits, depending on the scene. Most button handlers play an Animator clip, then start a
 * coroutine that waits half a second before it acts. A shape button sets x, a size button writes
 * hori and veri into the matching setup class, and then the scene at the current build index plus
 * x is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SetObjects : MonoBehaviour
{
	#region Public Variables
	
	/// <summary>
	/// In-level materials. Update compares the static player materials against these by reference,
	/// so the same assets must be assigned in every scene.
	/// </summary>
	public Material Green, Blue, Red, Yellow;
	
	/// <summary>
	/// Box materials are always set together with the matching player material, so each box colour
	/// stays paired with its player colour.
	/// </summary>
	public Material BoxGreen, BoxBlue, BoxRed, BoxYellow;
	/// <summary>
	/// Materials used for the level background while a player's ChancesManager flag is set.
	/// </summary>
	public Material UIGreen, UIBlue, UIRed, UIYellow;
	
	/// <summary>
	/// Being static, these survive LoadScene, which is how a choice made in the selection scene
	/// reaches the levels; they stay null until a colour is picked or Start fills a default.
	/// </summary>
	public static Material playerOneColour;
	public static Material playerTwoColour;
	public static Material playerOneBoxColour;
	public static Material playerTwoBoxColour;
	
	public Text PlayerOneText; 
	public Text PlayerTwoText; 
	
	/// <summary>
	/// Overwritten every frame in the selection scene, so they hold whatever the text fields showed
	/// on the last frame before leaving it.
	/// </summary>
	public static string PlayerOneName;
	public static string PlayerTwoName; 
	/// <summary>
	/// Shape index from 1 to 4. It picks the preview pair shown in Update, and LoadLevel also adds
	/// it to the build index.
	/// </summary>
	public static int x;
	
	public PauseMenu pauseMenu;
	
	/// <summary>
	/// Each pair works as a highlight toggle: the picked colour's image gets alpha 255 and the
	/// other one gets alpha 0.
	/// </summary>
	public GameObject ColourSelectOne, ColourSelectOneo, ColourSelectTwo, ColourSelectTwoo;
	public GameObject square, rectangle, triangle, hexagon, squareChoice, rectangleChoice, triangleChoice, hexagonChoice;
	public GameObject Player1, Player2, background;
	
	public GameObject nameSelection, level, ShapeSelection;
	public Animator NextButton, PreviousButton, PreviousButton1, PreviousButton2, NextArrowButton, PreviousArrowButton, SL1, SL2, SL3;
	public Animator RL1, RL2, RL3, TL1, TL2, TL3, HL1, HL2, HL3, Play, Help, Quit, Back, Menu2, Menu1, Tri, Sqr, Rec, hex;
	
	public GameObject Blockage;
	
	#endregion Public Variables
	
	//setting objects as the default values
	void Start()
	{
		// Start runs again in every new scene, so the shape index goes back to 1 each time a scene
		// loads.
		x = 1;
		// Defaults are applied only outside the three menu scenes, and only while the static is
		// still null, so a colour picked earlier is kept; Player1 and Player2 must be assigned in
		// those scenes.
		if(SceneManager.GetActiveScene().name != "NameAndColourSelection")
		{    
			if(SceneManager.GetActiveScene().name != "MainMenu"){
				if(SceneManager.GetActiveScene().name != "Help"){
					if(playerOneColour == null)
					{
						playerOneColour = Blue;
						playerOneBoxColour = BoxBlue;
						
						Player1.GetComponent<TextMesh>().color = Color.blue;
					}
					if(playerTwoColour == null)
					{
						playerTwoColour = Green;
						playerTwoBoxColour = BoxGreen;
						
						Player2.GetComponent<TextMesh>().color = Color.green;
					}
				}
			}
		}
	}
	
	//update game objects checking chances manager
	void Update()
	{
		if(SceneManager.GetActiveScene().name == "NameAndColourSelection"){
		    //getting the player names from the text Fields
			PlayerOneName = PlayerOneText.text;
			PlayerTwoName = PlayerTwoText.text;
			
			// Exactly one preview pair is active for x from 1 to 4. For any other value none of
			// these branches runs, and the objects keep their last state.
			if(x == 1){
				square.gameObject.SetActive(true);
				squareChoice.gameObject.SetActive(true);
				rectangle.gameObject.SetActive(false);
				rectangleChoice.gameObject.SetActive(false);
				triangle.gameObject.SetActive(false);
				triangleChoice.gameObject.SetActive(false);
				hexagon.gameObject.SetActive(false);
				hexagonChoice.gameObject.SetActive(false);
			}
			if(x == 2){
				square.gameObject.SetActive(false);
				squareChoice.gameObject.SetActive(false);
				rectangle.gameObject.SetActive(true);
				rectangleChoice.gameObject.SetActive(true);
				triangle.gameObject.SetActive(false);
				triangleChoice.gameObject.SetActive(false);
				hexagon.gameObject.SetActive(false);
				hexagonChoice.gameObject.SetActive(false);
			}
			if(x == 3){
				square.gameObject.SetActive(false);
				squareChoice.gameObject.SetActive(false);
				rectangle.gameObject.SetActive(false);
				rectangleChoice.gameObject.SetActive(false);
				triangle.gameObject.SetActive(true);
				triangleChoice.gameObject.SetActive(true);
				hexagon.gameObject.SetActive(false);
				hexagonChoice.gameObject.SetActive(false);
			}
			if(x == 4){
				square.gameObject.SetActive(false);
				squareChoice.gameObject.SetActive(false);
				rectangle.gameObject.SetActive(false);
				rectangleChoice.gameObject.SetActive(false);
				triangle.gameObject.SetActive(false);
				triangleChoice.gameObject.SetActive(false);
				hexagon.gameObject.SetActive(true);
				hexagonChoice.gameObject.SetActive(true);
			}
			
		}
		
		// Everything in this block runs every frame in the four level scenes.
		if((SceneManager.GetActiveScene().name == "Level 1") || (SceneManager.GetActiveScene().name == "Level 2") || (SceneManager.GetActiveScene().name == "Level 3") || (SceneManager.GetActiveScene().name == "Level 4"))
		{
			// Assigning playerOneColour to itself changes nothing. The branch only selects which
			// visuals to reapply, and only Blue and Yellow are checked because those are player
			// one's selectable colours.
			if(ChancesManager.PlayerOneChances == true)
			{
				if(playerOneColour == Blue)
				{
					playerOneColour = Blue;
					playerOneBoxColour = BoxBlue;
						
					// Color32 converts to Color by dividing each channel by 255, so (76,191,0,0)
					// adds about (0.30,0.75,0,0) to (0,0,1,1), which gives roughly
					// (0.30,0.75,1,1).
					Player1.GetComponent<TextMesh>().color = Color.blue + new Color32(76, 191, 0, 0);
					background.GetComponent<Image>().material = UIBlue;
					// An alpha of 50/255 is about 0.2, a faint tint over the UI material; player
					// two uses 20 and 15 below.
					background.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
				}
				if(playerOneColour == Yellow)
				{
					playerOneColour = Yellow;
					playerOneBoxColour = BoxYellow;
						
					Player1.GetComponent<TextMesh>().color = Color.yellow;
					background.GetComponent<Image>().material = UIYellow;
					background.GetComponent<Image>().color = new Color32(255, 255, 255, 50);
				}
			}
			
			// When both flags are true on the same frame, this block runs last, so player two's
			// background material and alpha win.
			if(ChancesManager.PlayerTwoChances == true)
			{
				if(playerTwoColour == Green)
				{
					playerTwoColour = Green;
					playerTwoBoxColour = BoxGreen;
					
					Player2.GetComponent<TextMesh>().color = Color.green; 
					background.GetComponent<Image>().material = UIGreen;
					background.GetComponent<Image>().color = new Color32(255, 255, 255, 20);
				}
				if(playerTwoColour == Red)
				{
					playerTwoColour = Red;
					playerTwoBoxColour = BoxRed;
						
					Player2.GetComponent<TextMesh>().color = Color.red;
					background.GetComponent<Image>().material = UIRed;
					background.GetComponent<Image>().color = new Color32(255, 255, 255, 15);
				}
			}
			
			// The pause menu opens only if its component is not already active and enabled, so
			// pressing Escape again does not call Menu again.
			if(Input.GetKeyUp ("escape") && !pauseMenu.isActiveAndEnabled)
			{
				 pauseMenu.Menu ();
			}
		}
		
		if(SceneManager.GetActiveScene().name == "NameAndColourSelection")
		{
			if(Input.GetKeyUp("escape"))
			{
				// Menu resets the game state and loads build index 0, just as the back button
				// does.
				StartCoroutine(Menu());
			}
		}
		
		else if(SceneManager.GetActiveScene().name == "MainMenu"){
			if(Input.GetKeyUp("escape"))
			{
				StartCoroutine(quit());
			}
		}
	}
	
	//selecting player colours
	public void selectedBlue()
	{
		// Sets player one to blue and makes the other player-one highlight transparent.
		ColourSelectOne.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

		playerOneColour = Blue;
		playerOneBoxColour = BoxBlue;
		
		ColourSelectOneo.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
	}
	public void selectedYellow()
	{
		ColourSelectOneo.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

		playerOneColour = Yellow;
		playerOneBoxColour = BoxYellow;
		
		ColourSelectOne.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
	}
	/// <summary>
	/// Player two picks between green and red with the same highlight toggle.
	/// </summary>
	public void selectedGreen1()
	{
		ColourSelectTwoo.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

		playerTwoColour = Green;
		playerTwoBoxColour = BoxGreen;
		
		ColourSelectTwo.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
	}
	public void selectedRed1()
	{
		ColourSelectTwo.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

		playerTwoColour = Red;
		playerTwoBoxColour = BoxRed;
		
		ColourSelectTwoo.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
	}
	
	//Next scene buttons
	public void NextScene()
	{
		Help.Play("ButtonAnimation");
		StartCoroutine(nextscene());
	}
	
	IEnumerator nextscene()
	{
		// The half-second wait lets the button animation play before the scene is replaced.
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +1);
	}
	
	public void NextSceneAddOne()
	{
		Play.Play("ButtonAnimation");
		StartCoroutine(nextsceneplus());
	}
	
	IEnumerator nextsceneplus()
	{
		yield return new WaitForSeconds(.5f);
		// Skips one scene in build order: from index n it loads n+2.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +2);
	}
	
	/// <summary>
	/// Unlike the two handlers above, this one and the next load at once, with no animation or
	/// delay.
	/// </summary>
	public void NextSceneAddTwo()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +3);
	}
	
	public void NextSceneAddThree()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +4);
	}
	
	public void Next()
	{
		NextArrowButton.Play("ButtonAnimation");
		// Wraps forward, so from 4 it goes to 1.
		x = x+1;
		if(x > 4)
		{
			x = 1;
		}
	}
	
	public void Previous()
	{
		PreviousArrowButton.Play("ButtonAnimation");
		// Wraps backward, so from 1 it goes to 4.
		x = x-1;
		if(x < 1)
		{
			x = 4;
		}
	}
	
	public void LoadLevel()
	{
		// The target scene comes from the build order: from index n with x = 3 it loads n+3, so
		// the level scenes must sit right after this scene in the matching shape order.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +x); 
	}
	
	public void squareChoice1()
	{
		SL1.Play("ButtonAnimation");
		// Each size button passes a pair of dimensions; squareChoice1 gives hori 5 and veri 2.
		StartCoroutine(SquareChoice(5, 2));
	}
	
	public void squareChoice2()
	{
		SL2.Play("ButtonAnimation");
		StartCoroutine(SquareChoice(7, 3));
	}
	
	public void squareChoice3()
	{
		SL3.Play("ButtonAnimation");
		StartCoroutine(SquareChoice(9, 4));
	}
	
	/// <summary>
	/// This handler plays no animation but still waits half a second before loading.
	/// </summary>
	public void squareChoice4()
	{
		StartCoroutine(SquareChoice(11, 5));
	}
	
	/// <summary>
	/// The static dimensions are written before LoadLevel, so they are already set when the next
	/// scene loads.
	/// </summary>
	IEnumerator SquareChoice(int a, int b)
	{
		yield return new WaitForSeconds(.5f);
		DotsSquareSetup.hori = a;
		DotsSquareSetup.veri = b;
		LoadLevel();
	}
	
	public void RectangleChoice1()
	{
		RL1.Play("ButtonAnimation");
		StartCoroutine(RectangleChoice(4, 3));
	}
	
	public void RectangleChoice2()
	{
		RL2.Play("ButtonAnimation");
		StartCoroutine(RectangleChoice(6, 4));
	}
	
	public void RectangleChoice3()
	{
		RL3.Play("ButtonAnimation");
		StartCoroutine(RectangleChoice(8, 5));
	}
	
	IEnumerator RectangleChoice(int a, int b)
	{
		yield return new WaitForSeconds(.5f);
		DotsRectangleSetup.hori = a;
		DotsRectangleSetup.veri = b;
		LoadLevel();
	}
	
	public void TriangleChoice1()
	{
		TL1.Play("ButtonAnimation");
		StartCoroutine(TriangleChoice(4, 3));
	}
	
	public void TriangleChoice2()
	{
		TL2.Play("ButtonAnimation");
		StartCoroutine(TriangleChoice(8, 4));
	}
	
	public void TriangleChoice3()
	{
		TL3.Play("ButtonAnimation");
		StartCoroutine(TriangleChoice(11, 5));
	}
	
	IEnumerator TriangleChoice(int a, int b)
	{
		yield return new WaitForSeconds(.5f);
		DotsTriangleSetup.hori = a;
		DotsTriangleSetup.veri = b;
		LoadLevel();
	}
	
	public void HexagonChoice1()
	{
		HL1.Play("ButtonAnimation");
		// Hexagon sizes pass a smaller first value and a larger second one than the other shapes.
		StartCoroutine(HexagonChoice(3, 6));
	}
	
	public void HexagonChoice2()
	{
		HL2.Play("ButtonAnimation");
		StartCoroutine(HexagonChoice(4, 10));
	}
	
	public void HexagonChoice3()
	{
		HL3.Play("ButtonAnimation");
		StartCoroutine(HexagonChoice(5, 14));
	}
	
	IEnumerator HexagonChoice(int a, int b)
	{
		yield return new WaitForSeconds(.5f);
		DotsHexagonSetup.hori = a;
		DotsHexagonSetup.veri = b;
		LoadLevel();
	}

	public void ShowMenu()
	{
		PreviousButton1.Play("ButtonAnimation");
		StartCoroutine(showm());
	}
	
	public void ShowMenu2(){
		PreviousButton2.Play("ButtonAnimation");
		StartCoroutine(showm());
	}
	
	/// <summary>
	/// Shows only the name panel and hides the level and shape panels.
	/// </summary>
	IEnumerator showm()
	{
		yield return new WaitForSeconds(.5f);
		level.SetActive(false);
		nameSelection.SetActive(true);
		ShapeSelection.SetActive(false);
	}
	
	public void ShowShape()
	{
		NextButton.Play("ButtonAnimation");
		StartCoroutine(showShape());
	}
	
	IEnumerator showShape()
	{
		yield return new WaitForSeconds(.5f);
		level.SetActive(false);
		nameSelection.SetActive(false);
		ShapeSelection.SetActive(true);
	}
	
	public void ShowLevel()
	{	
		PreviousButton.Play("ButtonAnimation");
		StartCoroutine(showl());
	}
	
	IEnumerator showl()
	{
		yield return new WaitForSeconds(.5f);
		level.SetActive(true);
		nameSelection.SetActive(false);
		ShapeSelection.SetActive(false);
	}
	
	public void ChoosedSqu()
	{
		Sqr.Play("ButtonAnimation");
	  	StartCoroutine(ChooseX(1));
	}
	
	public void ChoosedRec()
	{
		Rec.Play("ButtonAnimation");
		StartCoroutine(ChooseX(2));
	}
	
	public void ChoosedTri()
	{
	  	Tri.Play("ButtonAnimation");
		StartCoroutine(ChooseX(3));
	}
	public void ChoosedHexa()
	{
	  	hex.Play("ButtonAnimation");
		StartCoroutine(ChooseX(4));
	}
	
	/// <summary>
	/// x is set only after the delay, so the preview in Update switches at the same time as the
	/// panel change.
	/// </summary>
	IEnumerator ChooseX(int d)
	{
		yield return new WaitForSeconds(.5f);
		x = d;
		level.SetActive(true);
		nameSelection.SetActive(false);
		ShapeSelection.SetActive(false);
	}
	
	public void ReturnToMainMenu()
	{
		// Picks which button animation to play based on the scene; in any other scene nothing
		// plays, but the return to the menu still happens.
		if(SceneManager.GetActiveScene().name == "NameAndColourSelection"){
			PreviousButton.Play("ButtonAnimation");
		}
		else if(SceneManager.GetActiveScene().name == "Help"){
			Back.Play("ButtonAnimation");
		}
		else if(SceneManager.GetActiveScene().name == "Level 1" || SceneManager.GetActiveScene().name == "Level 2" || SceneManager.GetActiveScene().name == "Level 3" || SceneManager.GetActiveScene().name == "Level 4"){
			if (PauseMenu.GameIsPaused == true){
				Menu2.Play("ButtonAnimation");
			}
			else{
				Menu1.Play("ButtonAnimation");
			}
		}
		StartCoroutine(Menu());
	}
	
	/// <summary>
	/// Clears the pause flag, the time scale, the per-level counters and both scores before
	/// leaving, so a new game starts from zero.
	/// </summary>
	IEnumerator Menu()
	{
		yield return new WaitForSeconds(.5f);
		PauseMenu.GameIsPaused = false;
		// Time.timeScale persists across scene loads, so it is set back to 1 before the new scene
		// loads.
		Time.timeScale = 1f;
		GameOver.Level1 = 0;
		GameOver.Level2 = 0;
		GameOver.Level3 = 0;
		GameOver.Level4 = 0; //setting boxes to 0 on changing level
			
		GameOver.Level1boxes = 0;
		GameOver.Level2boxes = 0;
		GameOver.Level3boxes = 0;
		GameOver.Level4boxes = 0; //setting boxes to 0 on changing level
			
		ScoreManager.ScoreOfPlayer1 = 0; //setting scores to 0 on changing level
		ScoreManager.ScoreOfPlayer2 = 0; //setting scores to 0 on changing level
		// The build index minus itself is always 0, so this always loads the first scene in the
		// build.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex -SceneManager.GetActiveScene().buildIndex);
	}
	
	public void Quiit()
	{
		Quit.Play("ButtonAnimation");
		StartCoroutine(quit());
	}
	
	IEnumerator quit()
	{
		yield return new WaitForSeconds(.5f);
		Application.Quit(); 
	}
	
	/// <summary>
	/// Does the same resets as Menu, but at once, with no animation or delay, and reloads the
	/// current scene instead of scene 0.
	/// </summary>
	public void restart()
	{
		PauseMenu.GameIsPaused = false;
		Time.timeScale = 1f;
		GameOver.Level1 = 0;
		GameOver.Level2 = 0;
		GameOver.Level3 = 0;
		GameOver.Level4 = 0; //setting boxes to 0 on changing level
			
		GameOver.Level1boxes = 0;
		GameOver.Level2boxes = 0;
		GameOver.Level3boxes = 0;
		GameOver.Level4boxes = 0; //setting boxes to 0 on changing level
			
		ScoreManager.ScoreOfPlayer1 = 0; //setting scores to 0 on changing level
		ScoreManager.ScoreOfPlayer2 = 0; //setting scores to 0 on changing level
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
}
