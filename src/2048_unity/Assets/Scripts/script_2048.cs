using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one 4x4 game. A tile's cell is its world position: Array_Management files each
/// "Number"-tagged object under the integer parts of its x and y. Tiles must therefore sit on whole
/// coordinates 0 to 3 whenever the grid is rebuilt.
/// </summary>
public class script_2048 : MonoBehaviour {
	public static script_2048 instance;
    public GameObject Number;	//It is the prefab which will be instantiated
    public GameObject Box;
    public GameObject Score;
    public GameObject HighScore;
    public GameObject GameTime;
    public GameObject BestTile;
    public GameObject BG;
    public GameObject game_2048;
    public GameObject BestTileSound;


	[HideInInspector]
    public GameObject Number_Parent;	//It is the game object in which all other numbers are children.
    [HideInInspector]
    public GameObject Grid;
	[HideInInspector]
	public GameObject You_Win;
public  GameObject Puchar;
public  GameObject PucharMaska;
public GameObject Kamien1;
public GameObject tekstGameOver;

    public enum direction{left=0,Right=1,Up=2,Down=3};		//Defines the direction of movement on an array

    public string AdUnitID_Interstitial;

 
    private int horizontal_length;  	//The horizontal grid length
    private int vertical_length;		//Vertical grid length
    private int Curr_Score;			//Defines the current score
    private int High_Score;			//Defines the current High Score
    private int best_tile ;	//best tile in the game
    private int best_tileSound ;	//best tile in the game do dzwiek offline

    /// <summary>
    /// Holds one count per row for left and right moves, and one per column for up and down. slide
    /// fills it and Move reads it to bound the merge scan. Because it is indexed by both rows and
    /// columns, it needs a square grid of side 4.
    /// </summary>
    private int[] tiles_in_line=new int[4];					//collects the values of the positions where a number might be

    public int s=0;								//For the win only sound
    public int reklamyOver = 0;
    public int reklamy = 0;
    private float Game_time;					//It calculates the time since it has launched
    private float Reset_time;					//It stores the current time when the game has started

	public float curr_tile=2;							//It stores the current largest number/tile

    /// <summary>
    /// Arrays are references, so each entry is the live grid itself, not a copy of its cells. One
    /// entry is added per move.
    /// </summary>
    private List<GameObject[,]> Gameplay_Store = new List<GameObject[,]>();	//It stores every single array configuration
    private GameObject[,] Gameobject_array;						//It is the array that contains all the numbers/tiles
    private Color[] number_color_array;							//It contains all the colors involved
    private int k =0;
    private System.Collections.ArrayList blank_list; 			//it  stores the empty position on the array

    public bool doswipe;					//Controls when the swipe or drag can happen	
    public bool new_instantiate;			//Controls when the new numbers is to be instantiated on the array	
    public bool start;						//When this is true it means that the game has started
    public bool btn_clicked;				//is true when any of the 4 arrows keys are clicked
    public bool canSwipe;

    public bool new_highscore;			//Controls when the User reaches a new High Score
	public bool Game_over;				//Controls when the Game is over
	public bool once_win=false;			//When it is one time has reached once
	public bool game_start;				//When this is true it implies that the game is started
	public bool koniec = false;				//++++++
	public bool koniecWin = false;				//++++++



    /// <summary>
    /// OnEnable has already run New_Game and Start_variable before Start, so on first load the
    /// setup runs twice. The second New_Game hides and destroys the tiles of the first.
    /// </summary>
    void Start () {
		koniec = false;
		koniecWin = false;
		Puchar.SetActive (false);
		tekstGameOver.SetActive (false);
		Kamien1.SetActive (false);
		PucharMaska.SetActive (false);
		New_Game ();
		Start_variable ();
		instance = this;

		}
	void Update(){

		// koniec is set by the You_Win click handler in Start_variable. Reloading the active scene
		// starts a fresh game.
		if (koniec == true) {
			StartCoroutine(Move((int)direction.left));
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);

		}
		if (Input.GetKeyDown(KeyCode.Escape )) {
			StartCoroutine(Move((int)direction.left));
			SceneManager.LoadScene ("menu");

		}
		/* Moves it left,down,up,right and checks wether the "swiping/dragging" is allowed */
		if (doswipe) {  
			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				game_start = true;
				StartCoroutine (Move ((int)direction.left));
			} else if (Input.GetKeyDown (KeyCode.RightArrow)) {
				game_start = true;
				StartCoroutine (Move ((int)direction.Right));
			} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
				game_start = true;
				StartCoroutine (Move ((int)direction.Up));

			} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
				game_start = true;
				StartCoroutine (Move ((int)direction.Down));
			}
		} 
		/* Checks wther current tile has reached 2048 and executes the win function and displays the 
		 * win message with tag "You_Win"*/
		if (curr_tile == 2048f &&once_win==false) {
			//if game == puzzle
			if (SceneManager.GetActiveScene().buildIndex == 3) {
				DzwiekWinner ();

				if(koniecWin == true){
					Puchar.SetActive(true);
					PucharMaska.SetActive (true);
				You_Win.SetActive (true);
				You_Win.GetComponent<TextMesh> ().text = "You Win!";
				You_Win.GetComponent<TextMesh> ().fontSize = 80;
				You_Win.transform.position = new Vector3 (center_vector ().x, center_vector ().y,-3);
					game_start = false;
					Game_over = true;
				}
			} if (SceneManager.GetActiveScene().buildIndex == 2) {
				PucharMaska.SetActive (true);
				Puchar.SetActive (true);
				DzwiekWinner ();
				You_Win.SetActive (true);
				You_Win.GetComponent<TextMesh> ().text = "You Win!";
				You_Win.GetComponent<TextMesh> ().fontSize = 80;
				You_Win.transform.position = new Vector3 (center_vector ().x, center_vector ().y, -3);
				game_start = false;
			}
		} else {
					// This keeps a shown "Game Over" message up; in every other case the message
					// object stays hidden.
					if (Game_over == false) {
			You_Win.SetActive (false);
		}
			}
		/*It checks the current highscore and displays it with the Tag "HighScore"*/
		if (Curr_Score > High_Score) {
			// k is never reset, so this sound plays only on the first new high score in this
			// component's lifetime.
			if (k==0) {
				SoundManager.instance.high.Play ();
				k = 1;
				}
			High_Score = Curr_Score;
			// new_highscore is not reset in Start_variable either, so highscore() runs at most
			// once per component.
			if (new_highscore == false) {
				new_highscore = true;
				HighScore.GetComponent<SelectObjects> ().highscore ();
			
			}

		}
		//Stores the High_Score
		PlayerPrefs.SetInt ("High_Score_2048d", High_Score);



		/*See if the game camera has arrived and starts the game time*/
		if (Camera.main.transform.position.x == 1.5f&&game_start==true) {
			if (Game_over == false) {
				Time.timeScale = 1f;
				Game_time = Time.time - Reset_time;
			}
		} else {
			Time.timeScale = 0;
		}

		/*It displays the game time*/
		string minutes = (int)(Game_time / 60) + "";
		string second = (int)Game_time % 60 + "";
		if (int.Parse (minutes) < 10) {
			minutes = 0 + minutes;
		}
		if (int.Parse (second) < 10) {
			second = 0 + second;
		}
		GameTime.GetComponent<TextMesh>().text = "Time\n"+minutes+":"+second;



	}

	 /// <summary>
	 /// The three-argument Instantiate calls below resolve to Object.Instantiate, because this
	 /// parameterless method cannot take them.
	 /// </summary>
	 void Instantiate(){

	/*It instantiates the main box on which the numbers will slide,merge*/
	if (SceneManager.GetActiveScene().buildIndex == 2) {//if game =2048
			for (int i = 0; i < Gameobject_array.GetLength (0); i++) {
				for (int j = 0; j < Gameobject_array.GetLength (1); j++) {
					// The count is checked per cell, so boxes made in this loop count too. Once
					// Grid holds 16 children, repeated starts add no more.
					if (Grid.transform.childCount != 16) {
						GameObject gj = Instantiate (Box, new Vector3 (i, j, -0.5f), Quaternion.identity) as GameObject;
						gj.transform.parent = Grid.transform;
					}

				
				}
			}

		}
     /* Two numbers,(2 or 4) is instantiated first */
      instantiate_2 ();
      Array_Management ();
	}


    /// <summary>
    /// Adds one random tile, or two at the start of a game. It then ends the game if the board is
    /// full and no neighbours can merge.
    /// </summary>
    void instantiate_2(){

		// blank_list is rebuilt from the grid on each call. Random_pos removes each point it hands
		// out, so the two opening tiles never share a cell.
		blank_list.Clear ();
		//See which all array points are empty and stores them in blank_list
		for (int i = 0; i < Gameobject_array.GetLength (0); i++) {

			for (int j = 0; j < Gameobject_array.GetLength (1); j++) {
				if (Gameobject_array [i, j] == null) {
					
					blank_list.Add (new Vector3 (i, j, -1));

				}
			}
		}
        //Instnatiates 2 numbers on first run,hence, the lengthOfFor is equal to 2
		int lengthOfFor = 1;
			if (start == true) {
				start = false;
				lengthOfFor = 2;
			}
        //instantiates the number at the random position
		for (int i = 0; i < lengthOfFor; i++) {

			GameObject gj = Instantiate (Number, Random_pos (), Quaternion.identity) as GameObject;
			// The count is taken after Random_pos has removed this tile's cell. Range(1, 6) yields
			// 1 to 5, so with fewer than 6 blanks left a tile is "4" one time in five; otherwise
			// it is always "2". This local s hides the field of the same name.
			if (blank_list.Count < 6) {
			int s = UnityEngine.Random.Range (1, 6);
				if (s == 1) {
				gj.transform.GetChild (0).GetComponent<TextMesh> ().text = "4";
				} else {
				gj.transform.GetChild (0).GetComponent<TextMesh> ().text = "2";
				}
			
			} else {
			gj.transform.GetChild (0).GetComponent<TextMesh> ().text = "2";
			}
			gj.GetComponent<SelectObjects> ().SelectAnimation ();

		}
		// Registers the new tiles in Gameobject_array before the full-board test reads them.
		Array_Management ();
     
        //Checks whether any move is left when the grid is full
        if (blank_list.Count == 0) {
			bool flag = true;
			for (int i = 0; i < Gameobject_array.GetLength (0); i++) {
				for (int j = 0; j < Gameobject_array.GetLength (1); j++) {
					if (i < Gameobject_array.GetLength (0) - 1 && can_merge (number_return (i, j), number_return (i + 1, j))) {
						flag = false;
						break;
					} else if (j < Gameobject_array.GetLength (1) - 1 && can_merge (number_return (i, j), number_return (i, j + 1))) {
						flag = false;
						break;
						
					}
				}
				// The break above only leaves the inner loop.
				if (flag == false)
					break;
			}
			if (flag == true) {
				tekstGameOver.SetActive (true);
				Debug.Log ("Game Over");
				You_Win.SetActive (true);
				You_Win.GetComponent<TextMesh> ().text = "Game Over";
				You_Win.GetComponent<TextMesh> ().fontSize = 60;
				You_Win.transform.position = new Vector3 (center_vector ().x, center_vector ().y,-3);
				game_start = false;
				Game_over = true;
			}
		}

	}
	/// <summary>
	/// a is 1-based: index_2048(2) is 1, which reads element 0.
	/// </summary>
	public Color Color_return(int a){
		return number_color_array[a-1];
	}
	/// <summary>
	/// A tile's value exists only as the text of its first child. Non-numeric text throws on parse,
	/// and an empty (null) cell throws on access.
	/// </summary>
	public int number_return(int i,int j){
		return int.Parse(Gameobject_array[i,j].transform.GetChild(0).GetComponent<TextMesh>().text);
	}
	void Color_Assignment(){																	//It assigns color to the numbers on the array	
		
		for (int i = 0; i < Gameobject_array.GetLength (0); i++) {
			for (int j = 0; j < Gameobject_array.GetLength (1); j++) {
				if (Gameobject_array [i, j] != null) {

					// 2 maps to colour element 0 and 2048 to element 10.
					Gameobject_array [i, j].GetComponent<SpriteRenderer>().color = Color_return(index_2048(number_return(i,j)));
				}
			}
		}

	}



	/// <summary>
	/// Clears and refills the whole grid from scene objects, so it must run after every change to
	/// tile positions or values before the grid is read.
	/// </summary>
	void Array_Management(){		//It manages the array

        //clears the array List
		for (int i = 0; i < Gameobject_array.GetLength (0); i++) {
			for (int j = 0; j < Gameobject_array.GetLength (1); j++) {
				Gameobject_array [i, j] = null;
			}
		}

		GameObject[] Numbers = GameObject.FindGameObjectsWithTag ("Number");
		//Finds all the numbers and store them in the array
		foreach (GameObject i in Numbers) {
			if (i != null) {
				i.transform.parent = Number_Parent.transform;
				// (int) truncates, so a tile at x 2.9 is filed under cell 2. Move calls this only
				// after its 0.12 s waits. If two tiles truncate to the same cell, only the one
				// found later stays in the array.
				int a = (int)i.transform.position.x;
				int b = (int)i.transform.position.y;
				Gameobject_array [a, b] = i;
				if (number_return (a, b) > best_tile) {
					best_tile = number_return (a, b);
					BestTile.GetComponent<SelectObjects> ().highscore ();
				}

				//sprawdzanie czy jest wiekszy best tile
				if (number_return (a, b) > best_tileSound && number_return (a, b) != 2) {
						SoundManager.instance.tile.Play();
						best_tileSound = number_return (a, b);
					}
					
				PlayerPrefs.SetInt ("best_tile_2048c", best_tile);
			}
		}
        //Assigns it color according to the log to the base 2
		Color_Assignment();

    }



    /// <summary>
    /// One move: compact the lines, wait, merge neighbours, compact again, wait, then add a tile if
    /// anything moved or merged. doswipe stays false throughout, so arrow keys and swipes start no
    /// second Move meanwhile.
    /// </summary>
    IEnumerator Move(int a){

		Gameplay_Store.Add(Gameobject_array);
		doswipe = false;
        slide(a);
		yield return new WaitForSeconds (0.12f);
		// Rebuilds the grid after slide so the merge scan below indexes tiles by their new cells.
		Array_Management ();
        //Moves the num in the array to the position it can move to and merges the once that are the same
        if (a==(int)direction.left){

			for (int j = 0; j < vertical_length; j++) {
				if (tiles_in_line [j] > 1) {
					// Example, row 2,2,2 after compacting: i=0 doubles cell 0 to 4 and destroys
					// cell 1. After the one-frame yield, cell 1 compares equal to null, so i=1 is
					// skipped and the row ends as 4,2. Each tile merges at most once per move.
					for (int i = 0; i < tiles_in_line [j] - 1; i++) {
						if (Gameobject_array [i, j] != null) {
							if (Gameobject_array [i + 1, j] != null) {
								if (can_merge (number_return (i, j), number_return (i + 1, j))) {
									Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text = 2 * number_return (i, j) + "";
									text_animation (i, j);
									// Adds the merged value to the score: two 8s add 16.
									Curr_Score += int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									SoundManager.instance.fuzja.Play();
									Destroy (Gameobject_array [i + 1, j]);
									new_instantiate = true;
									if (int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text) > curr_tile) {
										curr_tile = int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									}
									// The one-frame wait lets Destroy complete, so the removed
									// tile reads as null for the rest of this scan and in the
									// second slide.
									yield return 0;
								}
							}
						}
					}
				}
			}
		}if (a==(int)direction.Right){

            
			for (int j = 0; j < vertical_length; j++) {
				if (tiles_in_line [j] > 1) {
					// The literal 3 is the last column, which ties this scan to a 4-wide grid.
					// With 3 tiles compacted right, i runs 3 then 2, pairing cells 3/2 and 2/1.
					for (int i = 3; i > horizontal_length - tiles_in_line [j]; i--) {
						if (Gameobject_array [i, j] != null) {
							if (Gameobject_array [i - 1, j] != null) {
								if (can_merge (number_return (i, j), number_return (i - 1, j))) {
									Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text = 2 * number_return (i, j) + "";
									text_animation (i, j);
									Curr_Score += int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									SoundManager.instance.fuzja.Play();
									Destroy (Gameobject_array [i - 1, j]);
									new_instantiate = true;
									if (int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text) > curr_tile) {
										curr_tile = int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									}
									yield return 0;
								}
							}
						}
					}
				
				}
			}
		}if (a==(int)direction.Up){

            
			for (int i = 0; i < horizontal_length; i++) {
				if (tiles_in_line [i] > 1) {
					// The same bound applies to columns: with 2 tiles compacted up, only j=3 is
					// tested against j=2.
					for (int j = 3; j > vertical_length - tiles_in_line [i]; j--) {
						if (Gameobject_array [i, j] != null) {
							if (Gameobject_array [i, j - 1] != null) {
								if (can_merge (number_return (i, j), number_return (i, j - 1))) {
									Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text = 2 * number_return (i, j) + "";
									text_animation (i, j);
									Curr_Score += int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									SoundManager.instance.fuzja.Play();
									Destroy (Gameobject_array [i, j - 1]);
									new_instantiate = true;
									if (int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text) > curr_tile) {
										curr_tile = int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									}
									yield return 0;
								}
							}
						}
					}
				}
			
			}
		}if (a==(int)direction.Down){


			for (int i = 0; i < horizontal_length; i++) {
				if (tiles_in_line [i] > 1) {
					for (int j = 0; j < tiles_in_line [i] - 1; j++) {
						if (Gameobject_array [i, j] != null) {
							if (Gameobject_array [i, j + 1] != null) {
								if (can_merge (number_return (i, j), number_return (i, j + 1))) {
									Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text = 2 * number_return (i, j) + "";
									text_animation (i, j);
									Curr_Score += int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									SoundManager.instance.fuzja.Play();
									Destroy (Gameobject_array [i, j + 1]);
									new_instantiate = true;
									if (int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text) > curr_tile) {
										curr_tile = int.Parse (Gameobject_array [i, j].transform.GetChild (0).GetComponent<TextMesh> ().text);
									}
									yield return 0;
								}
							}
						}
					}
				}
			
			}
		}
		//Compresses the numbers that were left empty by merging and moving
		slide(a);
		yield return new WaitForSeconds (0.12f);
		Array_Management ();
		//new number is instantiated
		if (new_instantiate == true) {
			
			instantiate_2 ();
		}
        doswipe = true;
 		Score.GetComponent<TextMesh>().text = "Score\n"+Curr_Score;
		HighScore.GetComponent<TextMesh>().text = "High Score\n"+High_Score;
		BestTile.GetComponent<TextMesh>().text = "Best Tile\n"+best_tile;
		new_instantiate = false;

    }


    /// <summary>
    /// Sends each tile to its compacted cell and counts tiles per line into tiles_in_line.
    /// Gameobject_array is only read here; it holds the old layout until Array_Management runs.
    /// </summary>
    void slide(int a){	//Translate the numbers in the array

		int[,] values = new int[horizontal_length, vertical_length];

		for (int i = 0; i < values.GetLength (0); i++) {
			for (int j = 0; j < values.GetLength (1); j++) {
				if (Gameobject_array [i, j] != null) {

					values [i, j] = number_return (i, j);
				} 
			}
		}
		//Moves numbers left
		if (a == (int)direction.left) {
			// For left and right, i is the row (y) and j the column (x), so values is read as [j,
			// i].
			for (int i = 0; i < values.GetLength (0); i++) {
				tiles_in_line [i] = 0;
				for (int j = 0; j < values.GetLength (1); j++) {
					if (values [j, i] != 0) {
						Gameobject_array [j, i].GetComponent<SelectObjects> ().cc = new Vector3 (j, i, -1);
						// The destination column is the number of tiles already placed in this
						// row: tiles at x 1 and 3 go to 0 and 1.
						Gameobject_array [j, i].GetComponent<SelectObjects> ().cd = new Vector3 (tiles_in_line [i] , i, -1);
                        Gameobject_array [j, i].GetComponent<SelectObjects>().Translate();
                       
                        if (tiles_in_line [i] != j)
						{

							new_instantiate = true;
						}
						tiles_in_line [i]++;

					}

				}
			
			}

		}
		//Moves numbers to the right
		else if (a == (int)direction.Right) {
			for (int i = 0; i < values.GetLength (0); i++) {
				tiles_in_line [i] = 0;
				for (int j = values.GetLength (1)-1; j >= 0; j--) {

					if (values [j, i] != 0) {
						Gameobject_array [j, i].GetComponent<SelectObjects> ().cc = new Vector3 (j, i, -1);
						// Counted from the right edge: tiles at x 0 and 2 go to 3 and 2.
						Gameobject_array [j, i].GetComponent<SelectObjects> ().cd = new Vector3 ((values.GetLength (0) - 1) - tiles_in_line [i] , i, -1);
                        Gameobject_array[j, i].GetComponent<SelectObjects>().Translate();
                     

                        if ((values.GetLength(0) - 1) - tiles_in_line[i] != j)
                        {
                            new_instantiate = true;
                        }
                        tiles_in_line [i] += 1;
					}

				}

			}
		
		}  //Moves numbers up
		else if (a == (int)direction.Up) {
			for (int i = 0; i < values.GetLength (0); i++) {
				tiles_in_line [i] = 0;
				for (int j = values.GetLength (1)-1; j >= 0; j--) {
					if (values [i, j] != 0) {
						Gameobject_array [i, j].GetComponent<SelectObjects> ().cc = new Vector3 (i, j, -1);
						// Up mirrors right along y: tiles at y 0 and 1 go to 3 and 2.
						Gameobject_array [i, j].GetComponent<SelectObjects> ().cd = new Vector3 (i, (values.GetLength (1) - 1) - tiles_in_line [i], -1);
                        Gameobject_array[i, j].GetComponent<SelectObjects>().Translate();
                      

                        if ((values.GetLength(1) - 1) - tiles_in_line[i] != j)
                        {
                            new_instantiate = true;
                        }
                        tiles_in_line [i] += 1;

					}

				}
			
			}
		
		}
		//Move numbers down
		else if (a == (int)direction.Down) {
			for (int i = 0; i < values.GetLength (0); i++) {
				tiles_in_line [i] = 0;
				for (int j = 0; j < values.GetLength (1); j++) {
					if (values [i, j] != 0) {

						Gameobject_array [i, j].GetComponent<SelectObjects> ().cc = new Vector3 (i, j, -1);
						Gameobject_array [i, j].GetComponent<SelectObjects> ().cd = new Vector3 (i, tiles_in_line [i] , -1);
                        Gameobject_array [i, j].GetComponent<SelectObjects>().Translate();
						if (tiles_in_line[i] != j)
						{
							
							new_instantiate = true;
						}
						tiles_in_line [i]++;

					}

				}

			}

		}

			

	}

    
    bool can_merge(int a,int b){	//checks to see if the numbers are the same
		if (a == b) {
			return true;
		}
		return false;
	}
    
    Vector3 Random_pos()
    {   //Gives a random point from the array which has no number
        // blank_list must not be empty, or the index is out of range and throws. ArrayList.Remove
        // drops the first equal boxed Vector3, and each point occurs once, so only the picked cell
        // goes.
        Vector3 random_point = (Vector3)(blank_list[UnityEngine.Random.Range(0, blank_list.Count)]); //Select a random index from the list(Array)
        blank_list.Remove(random_point);													//Removes the random point from the list
		return random_point;
    }
	/// <summary>
	/// Base-2 logarithm of a power of two of at least 2: 2 gives 1, 8 gives 3, 2048 gives 11. For 1
	/// or 0, a falls to 0 and the loop never ends.
	/// </summary>
	int index_2048(int a){	//gives a number of the number to the base 2
		int b = 1;
		while (a != 2) {
			a=a/2;
			b++;
		}
		return b;
	}
	Vector3 center_vector(){		//returns the vector of the center of the grid
		float a;
		// 4 / 2 is integer division, so a 4-wide grid gives 2 - 0.5 = 1.5. That is the x that
		// Update and On_DragStart test the camera against.
		if (horizontal_length % 2 == 0) {
			a = horizontal_length / 2 - 0.5f;
		} else {
			a = (horizontal_length + 1) / 2;
		}
		float b;
		if (vertical_length % 2 == 0) {
			b = vertical_length / 2 - 0.5f;
		} else {
			b = (vertical_length + 1) / 2;
		}
		return new Vector3 (a, b, -10);
	}
   void text_animation(int i,int j){	//checks to see ind which number catagory the the comiing number fall into and perfomes the animation,accordingly
		// best_tile still holds its value from before this move, because Array_Management runs
		// after the merges. With powers of two, 1024 over a best of 512 gives 2 and plays tile();
		// 1024 over 1024 gives 1.
		if (number_return (i, j) / best_tile == 2) {
			Gameobject_array [i, j].GetComponent<SelectObjects> ().tile ();
		} else {
			Gameobject_array [i, j].GetComponent<SelectObjects> ().text_animation();
		}
	}
	/// <summary>
	/// Start_variable allocates a fresh array just before this, so each entry is divided by 255
	/// only once: 250 becomes about 0.98. Only the first 15 entries (scene 2) or 11 (scene 3) of
	/// the 20 are set. The rest, and every entry in other scenes, stay the all-zero default Color.
	/// </summary>
	void Color_initialization(){	//initializewd values for color array
		if (SceneManager.GetActiveScene().buildIndex == 2) {
			number_color_array[0]=new Color(250,80,80,255);			//2
			number_color_array[1]=new Color(0,180,250,255);			//4
			number_color_array[2]=new Color(35,239,73,255);			//8
			number_color_array[3]=new Color(236,213,18,255);		//16
			number_color_array[4]=new Color(251,122,255,255);		//32
			number_color_array[5]=new Color(85,96,236,255);			//64
			number_color_array[6]=new Color(201,51,255,255);		//128
			number_color_array[7]=new Color(255,128,0,255);			//256
			number_color_array[8]=new Color(114,229,219,255);		//512
			number_color_array[9]=new Color(120,0,0,255);			//1024
			number_color_array[10]=new Color(0,0,0,255);			//2048
			number_color_array[11]=new Color(255,255,254,255);		//4096
			number_color_array[12]=new Color(120,0,0,255);			//8192
			number_color_array[13]=new Color(120,0,0,255);			//16384
			number_color_array[14]=new Color(120,0,0,255);			//32768
		}
		if (SceneManager.GetActiveScene().buildIndex == 3) {
			number_color_array[0]=new Color(255,255,255,255);			//2
			number_color_array[1]=new Color(255,255,255,255);			//4
			number_color_array[2]=new Color(255,255,255,255);			//8
			number_color_array[3]=new Color(255,255,255,255);			//16
			number_color_array[4]=new Color(255,255,255,255);			//32
			number_color_array[5]=new Color(255,255,255,255);			//64
			number_color_array[6]=new Color(255,255,255,255);			//128
			number_color_array[7]=new Color(255,255,255,255);			//256
			number_color_array[8]=new Color(255,255,255,255);			//512
			number_color_array[9]=new Color(255,255,255,255);			//1024
			number_color_array[10]=new Color(255,255,255,255);			//2048
		}
		for (int i = 0; i < number_color_array.Length; i++) {
			number_color_array [i] = number_color_array [i] / 255f;
		}
	}

	/// <summary>
	/// Runs before Start. The handlers added here must stay paired with the removals in OnDisable,
	/// or the static EasyTouch events keep calling this component after it is disabled.
	/// </summary>
	void OnEnable(){	//adds listener to the game when the game object with the atached script active
		New_Game ();
		Start_variable ();

		/*Swipe/Drag feature for the phone*/
		EasyTouch.On_SwipeStart += On_DragStart;
		EasyTouch.On_SwipeEnd += On_DragEnd;


	}

	void On_DragStart(Gesture g){
		if(Camera.main.gameObject.transform.position.x == 1.5f) {
		
			canSwipe = true;


		}
	}
	void OnDisable() {
		EasyTouch.On_SwipeStart-=On_DragStart;	//removes listeners when the gameobject is disabled
		EasyTouch.On_SwipeEnd-=On_DragEnd;
	}

    
	 void On_DragEnd(Gesture g) {		//on swipe or drag end
		// canSwipe is set only by On_DragStart, and only while the camera is at x 1.5.
		if (doswipe == true && canSwipe == true) {
            //left
            if (g.swipe == EasyTouch.SwipeType.Left) {
				game_start = true;
				StartCoroutine (Move ((int)direction.left));
				//right
			} else if (g.swipe == EasyTouch.SwipeType.Right) {
				game_start = true;
				StartCoroutine (Move ((int)direction.Right));
				//up

			} else if (g.swipe == EasyTouch.SwipeType.Up) {
				game_start = true;
				StartCoroutine (Move ((int)direction.Up));
				//down
			} else if (g.swipe == EasyTouch.SwipeType.Down) {
				game_start = true;
				StartCoroutine (Move ((int)direction.Down));
			}
		}

	}

	/// <summary>
	/// Each call also re-centres BG and game_2048 on the grid in x.
	/// </summary>
	void UI_Management(){	//responsible for the positin management of UI elements
		BG.SetActive(true);
		BG.GetComponent<setInScreen> ().enabled = true;
		BG.transform.position = new Vector3 (center_vector().x,center_vector().y, 0);
		position_Management (Score,true,-1);
		position_Management (HighScore,true,-1);
		position_Management (GameTime,true,-1);
		position_Management (BestTile,true,-1);

		position_Management (game_2048,true,-1);
		game_2048.transform.position = new Vector3 (center_vector ().x, game_2048.transform.position.y, game_2048.transform.position.z);


	}

	void position_Management(GameObject g,bool pos,int a ){		//responsible for adding the setInScreen to the UI element
		g.GetComponent <setInScreen>().enabled = true;
		if (pos == true) {
			g.transform.position = new Vector3 (g.transform.position.x, g.transform.position.y, a);
		}
	}
    void New_Game()		//Destroys all the numbers on the grid
    {
        GameObject[] Numbers = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject i in Numbers)
        {
            if (i != null) {
                i.SetActive(false);	//Destroy waits for the frame's end; hidden, it is not taken into the new grid
                Destroy(i);
            }
        }
    }
	public void New_Game_1(){
		New_Game ();
		Start_variable ();
	}
	/// <summary>
	/// Order matters here. The lengths feed center_vector, and the grid, colours and blank_list
	/// must exist before Instantiate, whose Array_Management colours every tile. Reset_time is
	/// taken after setup, so Game_time counts from here.
	/// </summary>
	void Start_variable(){		//Initializes all the variables
		start = true;
		new_instantiate = false;
		doswipe = true;
		game_start = false;
		Game_over = false;
		Game_time = 0;
		horizontal_length = 4;
		vertical_length = 4;
		curr_tile = 2;
		once_win = false;		//a new game can be won again, with its sound
		s = 0;
		Number_Parent = GameObject.Find ("Number_Parent");
		Grid = GameObject.Find ("Grid");
		if (You_Win == null) You_Win = GameObject.Find ("You_Win");	//Find misses it once it is hidden
		Gameobject_array = new GameObject[horizontal_length, vertical_length];
		number_color_array = new Color[20];
		blank_list = new System.Collections.ArrayList ();
		Curr_Score = 0 ;
		// GetInt returns 0 when the key is missing.
		High_Score = PlayerPrefs.GetInt ("High_Score_2048d");
		if (!PlayerPrefs.HasKey("best_tile_2048c")) {
			best_tile = 2;
		} else {
			best_tile = PlayerPrefs.GetInt ("best_tile_2048c");
		}
		Score.GetComponent<TextMesh> ().text = "Score\n" + Curr_Score;
		HighScore.GetComponent<TextMesh> ().text="High Score\n"+High_Score;
		BestTile.GetComponent<TextMesh> ().text="Best Tile\n"+best_tile;


		Camera.main.transform.position =new Vector3(center_vector().x, center_vector().y,-10);
		Color_initialization ();
		Instantiate ();
		UI_Management ();
		Reset_time = Time.time;
		You_Win.transform.GetChild (0).GetComponent<Object_Listener> ().OnObjectOnMouseUpAsButton = delegate() {	//one handler, however often the game starts
			// The text tells the two uses of the message apart. A win click sets once_win, so
			// Update stops re-showing the message, and play resumes. A "Game Over" click, or a win
			// click in scene 3, sets koniec, so Update reloads the scene.
			if (You_Win.GetComponent<TextMesh> ().text == "You Win!") {
				game_start = true;
				once_win = true;
				if (SceneManager.GetActiveScene().buildIndex == 3) {
					{
						koniec = true;
					}
				}

			}else{
				koniec = true;
			}
		};       

    }

	/// <summary>
	/// Plays once until Start_variable resets s.
	/// </summary>
	void DzwiekWinner(){
				if (s == 0) {
			SoundManager.instance.winner.Play ();
			s = 1;

		}
	}

	/// <summary>
	/// In scene 3 the win message is shown only after this has been called.
	/// </summary>
	public void KoniecWygrana(){
		koniecWin = true;
	}

    }
