/*
 * Runs a 4×4 sliding-tile game in which neighbouring Fibonacci numbers, or two 1s, merge into the
 * next Fibonacci number. Arrow keys or EasyTouch swipes start the Move coroutine. Move slides the
 * tiles, waits for the slide animation, merges pairs along each line, slides again to close gaps,
 * then spawns a new 1 if the board changed. Gameobject_array is rebuilt by Array_Management from
 * the tagged tiles in the scene after each animation step, so tile world positions are the real
 * board state. Score, high score, best tile and a clock are shown in TextMesh labels, and the high
 * score and best tile are kept in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fibonacci : MonoBehaviour
{
    /// <summary>
    /// Tile prefab cloned by instantiate_2. It must be tagged "Number" so Array_Management finds
    /// it, keep its value in the TextMesh on child 0, and carry a SelectObjects component.
    /// </summary>
    public GameObject Number;
    /// <summary>
    /// Background cell prefab, placed once per grid square under Grid.
    /// </summary>
    public GameObject Box;
    public GameObject Score;
    public GameObject HighScore;
    public GameObject BG;
    public GameObject GameTime;
    public GameObject BestTile;
    public GameObject game_fib;
    /// <summary>
    /// Found by name in Start_variable; every tile is reparented under it when the board is
    /// rebuilt.
    /// </summary>
    GameObject Number_Parent;
    GameObject Grid;
    /// <summary>
    /// Message object shown on game over. The listener on its child 0 reloads the scene when
    /// clicked.
    /// </summary>
    GameObject You_Win;

    /// <summary>
    /// Board size, set to 4 by Start_variable. A square's grid indices equal its world x and y.
    /// </summary>
    int horizontal_length, vertical_length;
    int Curr_Score, High_Score;
    /// <summary>
    /// Largest tile value seen. It is loaded from PlayerPrefs, or is 1 when no key is saved.
    /// </summary>
    int best_tile;
    /// <summary>
    /// Reset_time is the Time.time at which the game was set up. Time.time only advances while
    /// timeScale is nonzero, so paused time is left out of Game_time.
    /// </summary>
    float Game_time;
    float Reset_time;

    /// <summary>
    /// doswipe blocks input while a move runs. new_instantiate records that the board changed and a
    /// new tile is due. start makes the first spawn of a game place two tiles.
    /// </summary>
    bool doswipe, new_instantiate, start, game_start, btn_clicked, canSwipe, new_highscore, Game_over;

    /// <summary>
    /// Indexed [x, y], with x to the right and y upward; null marks an empty square.
    /// </summary>
    GameObject[,] Gameobject_array;
    /// <summary>
    /// Indexed by Fibonacci index minus one; see Color_return.
    /// </summary>
    Color[] number_color_array;

    /// <summary>
    /// Holds 1, 1, 2, 3, 5 and so on. The repeated 1 is why every lookup uses FindLastIndex.
    /// </summary>
    int[] fibonacci_array;
    /// <summary>
    /// Tile count per row (left and right) or per column (up and down) after the last slide. Move's
    /// merge loops use it as their bounds.
    /// </summary>
    int[] tiles_in_line = new int[4];

    List<GameObject[,]> Gameplay_Store = new List<GameObject[,]>();

    /// <summary>
    /// Empty squares as Vector3 positions. instantiate_2 rebuilds it and Random_pos takes squares
    /// from it.
    /// </summary>
    System.Collections.ArrayList blank_list;


    public enum direction
    {
        left,
        Right,
        Up,
        Down
    }



    /// <summary>
    /// Unity calls OnEnable before Start, so on scene load the board is set up twice. The second
    /// New_Game hides and destroys the tiles spawned by the first.
    /// </summary>
    void Start()
    {
        New_Game();
        Start_variable();

        // Message
        if (You_Win != null)
        {
            You_Win.SetActive(false);
        }
    }


    /// <summary>
    /// Reads keys, tracks the high score and runs the clock. timeScale drops to 0 whenever the
    /// camera is off x 1.5 or game_start is false, and game over clears game_start.
    /// </summary>
    private void Update()
    {
        // Keyput. For desktop.

        if (doswipe)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                // Set before Move starts because its WaitForSeconds counts scaled time. That wait
                // would not finish while Update holds timeScale at 0.
                game_start = true;
                StartCoroutine(Move((int)direction.left));
            }

            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                game_start = true;
                StartCoroutine(Move((int)direction.Right));
            }

            else if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                game_start = true;
                StartCoroutine(Move((int)direction.Up));
            }

            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                game_start = true;
                StartCoroutine(Move((int)direction.Down));
            }
        }

        if (Curr_Score > High_Score)
        {
            High_Score = Curr_Score;
            // Plays the label pulse only on the first frame the score passes the stored best.
            if (!new_highscore)
            {
                new_highscore = true;
                HighScore.GetComponent<SelectObjects>().highscore();
            }
        }
        // Written every frame, so the saved high score follows High_Score without a separate save
        // step.
        PlayerPrefs.SetInt("High_Score_fibonacci", High_Score);

        // 1.5 is center_vector().x for a board 4 wide, where Start_variable puts the camera.
        if (Camera.main.transform.position.x == 1.5f && game_start)
        {
            if (!Game_over)
            {
                Time.timeScale = 1;
                Game_time = Time.time - Reset_time;
            }
        }
        else
        {
            Time.timeScale = 0;
        }

        // Example: a Game_time of 75.4 gives minute 1 and second 15, shown as "01:15".
        string minute = ((int)Game_time / 60) + "";
        string second = ((int)Game_time % 60) + "";

        if (int.Parse(minute) < 10)
        {
            minute = "0" + minute;
        }

        if (int.Parse(second) < 10)
        {
            second = "0" + second;
        }

        GameTime.GetComponent<TextMesh>().text = "Time\n" + minute + ":" + second;
    }


    /// <summary>
    /// Creates the background boxes on first use, then spawns the opening tiles and indexes the
    /// board.
    /// </summary>
    void Instantiate()
    {
        for (int i = 0; i < Gameobject_array.GetLength(0); i++)
        {
            for (int j = 0; j < Gameobject_array.GetLength(1); j++)
            {
                // Each box is parented under Grid as it is made, so creation stops at 16 children,
                // and a restart in the same scene adds none.
                if (Grid.transform.childCount != 16)
                {
                    var box = Instantiate(Box, new Vector3(i, j, -0.5f), Quaternion.identity) as GameObject;
                    box.transform.parent = Grid.transform;
                }
            }
        }
        instantiate_2();
        Array_Management();
    }


    /// <summary>
    /// Spawns new 1 tiles on random empty squares. If the board is then full, it ends the game when
    /// no neighbouring pair can merge.
    /// </summary>
    void instantiate_2()
    {
        // check for empty squares

        blank_list.Clear();

        for (int i = 0; i < Gameobject_array.GetLength(0); i++)
        {
            for (int j = 0; j < Gameobject_array.GetLength(1); j++)
            {
                if (Gameobject_array[i, j] == null)
                {
                    blank_list.Add(new Vector3(i, j, -1f));
                }
            }
        }

        int Instantiate_times = 1;

        // Start_variable sets start, so only the first spawn of a game places two tiles.
        if (start)
        {
            start = false;
            Instantiate_times = 2;
        }

        for (int i = 0; i < Instantiate_times; i++)
        {
            var num = Instantiate(Number, Random_pos(), Quaternion.identity) as GameObject;
            num.transform.GetChild(0).GetComponent<TextMesh>().text = "1";
            num.GetComponent<SelectObjects>().SelectAnimation();
        }

        // Re-reads the board so the game-over check below sees the tiles just placed.
        Array_Management();

        // checking if there are any more empty squares which can be filled, and squares which can be moved

        if (blank_list.Count == 0)
        {
            bool isGameOver = true;
            for (int i = 0; i < Gameobject_array.GetLength(0); i++)
            {
                for (int j = 0; j < Gameobject_array.GetLength(1); j++)
                {
                    // Checking only the right and upper neighbour of each square covers every
                    // adjacent pair once.
                    if (i < (Gameobject_array.GetLength(0) - 1) && can_merge(number_return(i, j), number_return(i + 1, j)))
                    {
                        isGameOver = false;
                        break;
                    }
                    if (j < (Gameobject_array.GetLength(1) - 1) && can_merge(number_return(i, j), number_return(i, j + 1)))
                    {
                        isGameOver = false;
                        break;
                    }
                }
                if (!isGameOver)
                {
                    break;
                }
            }

            if (isGameOver)
            {
                Debug.Log("Game Over");

                You_Win.SetActive(true);
                You_Win.GetComponent<TextMesh>().text = "Game Over";
                You_Win.GetComponent<TextMesh>().fontSize = 60;
                You_Win.transform.position = new Vector3(center_vector().x, center_vector().y, -3f);
                game_start = false;
                Game_over = true;
            }
        }
    }


    public Color Color_return(int a) // Used to assign colors to the numbers on the grid.
    {
        // a is an index from fibonacci_index. Tile values 1, 2 and 3 have indices 1, 2 and 3, so
        // they take colours 0, 1 and 2.
        return number_color_array[a - 1];
    }


    /// <summary>
    /// Reads a tile's value from the TextMesh on its child 0; the square must hold a tile.
    /// </summary>
    public int number_return(int i, int j)
    {
        return int.Parse(Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text);
    }


    void Color_Assignment()
    {
        for (int i = 0; i < Gameobject_array.GetLength(0); i++)
        {
            for (int j = 0; j < Gameobject_array.GetLength(1); j++)
            {
                if (Gameobject_array[i, j] != null)
                {
                    Gameobject_array[i, j].GetComponent<SpriteRenderer>().color = Color_return(fibonacci_index(number_return(i, j)));
                }
            }
        }
    }


    /// <summary>
    /// Builds the grid from the scene instead of tracking moves, so it must run only after tiles
    /// have stopped moving.
    /// </summary>
    void Array_Management() // Manages the grid array
    {
        for (int i = 0; i < Gameobject_array.GetLength(0); i++)
        {
            for (int j = 0; j < Gameobject_array.GetLength(1); j++)
            {
                Gameobject_array[i, j] = null;
            }
        }

        var All = GameObject.FindGameObjectsWithTag("Number");

        foreach (GameObject s in All)
        {
            if (s != null)
            {
                s.transform.parent = Number_Parent.transform;

                // The cast truncates, so positions must already be whole numbers. The slide tween
                // ends after 1/9 s, inside Move's 0.12 s wait.
                int x = (int)s.transform.position.x;
                int y = (int)s.transform.position.y;

                Gameobject_array[x, y] = s;

                // best_tile changes only here, after a move's merges, so text_animation still
                // compares against the previous best.
                if (number_return(x, y) > best_tile)
                {
                    best_tile = number_return(x, y);
                    BestTile.GetComponent<SelectObjects>().highscore();
                }
                PlayerPrefs.SetInt("best_tile_fibonacci", best_tile);
            }
        }

        Color_Assignment();
    }


    /// <summary>
    /// Runs one move as a coroutine in the order slide, wait, merge, slide again, wait, spawn, then
    /// refresh the labels. doswipe stays false throughout, so no second move can start before this
    /// one ends.
    /// </summary>
    IEnumerator Move(int a)
    {
        // Store the current state

        Gameplay_Store.Add(Gameobject_array);

        doswipe = false;

        // Packs tiles toward the edge and fills tiles_in_line, which bounds the merge loops below.
        slide(a);

        // 0.12 s outlasts the 1/9 s slide tween, so positions are whole numbers when
        // Array_Management reads them.
        yield return new WaitForSeconds(0.12f);

        Array_Management();

        // After the slide, each row's tiles fill its first tiles_in_line squares from the edge.
        // Only those pairs are tested, starting at the edge.
        if (a == (int)direction.left)
        {
            for (int j = 0; j < vertical_length; j++)
            {
                if (tiles_in_line[j] > 1)
                {
                    for (int i = 0; i < tiles_in_line[j] - 1; i++)
                    {
                        // Example: a row of 1, 1, 2 after a left slide. The first pair becomes
                        // Next_fibonacci(1) = 2 and scores 2. The destroyed tile then reads as
                        // null, so it cannot merge again with the 2 beyond it.
                        if ((Gameobject_array[i, j] != null && Gameobject_array[i + 1, j] != null) && can_merge(number_return(i, j), number_return(i + 1, j)))
                        {
                            Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text = Next_fibonacci(Mathf.Max(number_return(i + 1, j), number_return(i, j))) + "";
                            text_animation(i, j);
                            Curr_Score += int.Parse(Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text);
                            Destroy(Gameobject_array[i + 1, j]);
                            new_instantiate = true;
                            // Waits one frame so the Destroy takes effect and the removed tile
                            // compares equal to null in the next check.
                            yield return 0;
                        }
                    }
                }
            }
        }


        else if (a == (int)direction.Right)
        {
            for (int j = 0; j < vertical_length; j++)
            {
                if (tiles_in_line[j] > 1)
                {
                    // 3 is the last column of the board 4 wide. For a row of 3 tiles, i runs 3
                    // then 2, testing the pairs (3,2) and (2,1).
                    for (int i = 3; i > horizontal_length - tiles_in_line[j]; i--)
                    {
                        if ((Gameobject_array[i, j] != null && Gameobject_array[i - 1, j] != null) && can_merge(number_return(i, j), number_return(i - 1, j)))
                        {
                            Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text = Next_fibonacci(Mathf.Max(number_return(i - 1, j), number_return(i, j))) + "";
                            text_animation(i, j);
                            Curr_Score += int.Parse(Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text);
                            Destroy(Gameobject_array[i - 1, j]);
                            new_instantiate = true;
                            yield return 0;
                        }
                    }
                }
            }
        }


        else if (a == (int)direction.Up)
        {
            for (int i = 0; i < horizontal_length; i++)
            {
                if (tiles_in_line[i] > 1)
                {
                    // Mirror of the Right case along y: the tile nearer the top keeps the merged
                    // value and the one below it is destroyed.
                    for (int j = 3; j > (vertical_length - tiles_in_line[i]); j--)
                    {
                        if ((Gameobject_array[i, j] != null && Gameobject_array[i, j - 1] != null) && can_merge(number_return(i, j), number_return(i, j - 1)))
                        {
                            Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text = Next_fibonacci(Mathf.Max(number_return(i, j - 1), number_return(i, j))) + "";
                            text_animation(i, j);
                            Curr_Score += int.Parse(Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text);
                            Destroy(Gameobject_array[i, j - 1]);
                            new_instantiate = true;
                            yield return 0;
                        }
                    }

                }
            }
        }


        else if (a == (int)direction.Down)
        {
            for (int i = 0; i < horizontal_length; i++)
            {
                if (tiles_in_line[i] > 1)
                {
                    for (int j = 0; j < tiles_in_line[i] - 1; j++)
                    {
                        if ((Gameobject_array[i, j] != null && Gameobject_array[i, j + 1] != null) && can_merge(number_return(i, j), number_return(i, j + 1)))
                        {
                            Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text = Next_fibonacci(Mathf.Max(number_return(i, j + 1), number_return(i, j))) + "";
                            text_animation(i, j);
                            Curr_Score += int.Parse(Gameobject_array[i, j].transform.GetChild(0).GetComponent<TextMesh>().text);
                            Destroy(Gameobject_array[i, j + 1]);
                            new_instantiate = true;
                            yield return 0;
                        }
                    }
                }
            }
        }


        slide(a);

        yield return new WaitForSeconds(0.12f);

        Array_Management();

        // Any tile moving in either slide, or any merge, sets new_instantiate, so a move that
        // changes nothing spawns no tile.
        if (new_instantiate)
        {
            instantiate_2();
        }

        doswipe = true;

        Score.GetComponent<TextMesh>().text = "Score\n" + Curr_Score;
        HighScore.GetComponent<TextMesh>().text = "High Score\n" + High_Score;
        BestTile.GetComponent<TextMesh>().text = "Best Tile\n" + best_tile;

        // Cleared after the spawn so the next move starts from false.
        new_instantiate = false;
    }

    /// <summary>
    /// Takes each tile's value from a snapshot, gives it a destination, starts its SelectObjects
    /// tween from cc to cd, and counts tiles per line into tiles_in_line. Gameobject_array is not
    /// updated here.
    /// </summary>
    void slide(int a) // slides the numbers towards the given direction
    {
        int[,] values = new int[horizontal_length, vertical_length];

        for (int i = 0; i < values.GetLength(0); i++)
        {
            for (int j = 0; j < values.GetLength(1); j++)
            {
                if (Gameobject_array[i, j] != null)
                {
                    // Empty squares stay 0 and no tile holds 0, so 0 marks an empty square below.
                    values[i, j] = number_return(i, j);
                }
            }
        }

        if (a == (int)direction.left)
        {
            for (int j = 0; j < values.GetLength(0); j++)
            {
                tiles_in_line[j] = 0;
                for (int i = 0; i < values.GetLength(1); i++)
                {
                    if (values[i, j] != 0)
                    {
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cc = new Vector3(i, j, -1f);
                        // The destination is the next free square from the left edge, equal to the
                        // number of tiles already placed in this row.
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cd = new Vector3(tiles_in_line[j], j, -1f);
                        Gameobject_array[i, j].GetComponent<SelectObjects>().Translate();

                        // A tile whose destination differs from its square has moved, which counts
                        // as a change that earns a new tile.
                        if (tiles_in_line[j] != i)
                        {
                            new_instantiate = true;
                        }
                        tiles_in_line[j]++;
                    }
                }
            }
        }

        else if (a == (int)direction.Right)
        {
            for (int j = 0; j < values.GetLength(0); j++)
            {
                tiles_in_line[j] = 0;
                for (int i = values.GetLength(1) - 1; i >= 0; i--)
                {
                    if (values[i, j] != 0)
                    {
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cc = new Vector3(i, j, -1f);
                        // Example: 2 at x=1 and 5 at x=3. Scanning from the right, 5 goes to 3 and
                        // 2 goes to 2, so the 2 moved.
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cd = new Vector3(values.GetLength(0) - 1 - tiles_in_line[j], j, -1f);
                        Gameobject_array[i, j].GetComponent<SelectObjects>().Translate();

                        if ((values.GetLength(0) - 1 - tiles_in_line[j]) != i)
                        {
                            new_instantiate = true;
                        }
                        tiles_in_line[j]++;
                    }
                }
            }
        }

        else if (a == (int)direction.Up)
        {
            for (int i = 0; i < values.GetLength(0); i++)
            {
                tiles_in_line[i] = 0;
                for (int j = values.GetLength(1) - 1; j >= 0; j--)
                {

                    if (values[i, j] != 0)
                    {
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cc = new Vector3(i, j, -1f);
                        // Same as Right along y: the first tile found from the top goes to y = 3.
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cd = new Vector3(i, values.GetLength(1) - 1 - tiles_in_line[i], -1f);
                        Gameobject_array[i, j].GetComponent<SelectObjects>().Translate();

                        if ((values.GetLength(1) - 1 - tiles_in_line[i]) != j)
                        {
                            new_instantiate = true;
                        }
                        tiles_in_line[i]++;
                    }
                }
            }
        }

        else if (a == (int)direction.Down)
        {
            for (int i = 0; i < values.GetLength(0); i++)
            {
                tiles_in_line[i] = 0;
                for (int j = 0; j < values.GetLength(1); j++)
                {
                    if (values[i, j] != 0)
                    {
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cc = new Vector3(i, j, -1f);
                        Gameobject_array[i, j].GetComponent<SelectObjects>().cd = new Vector3(i, tiles_in_line[i], -1f);
                        Gameobject_array[i, j].GetComponent<SelectObjects>().Translate();

                        if (tiles_in_line[i] != j)
                        {
                            new_instantiate = true;
                        }
                        tiles_in_line[i]++;
                    }
                }
            }
        }
    }


    bool can_merge(int a, int b) // gives the condition for going into the move function.
    {
        // FindLastIndex maps 1 to index 1, which makes 1 and 2 neighbours.
        int index_1 = System.Array.FindLastIndex(fibonacci_array, item => item == a);
        int index_2 = System.Array.FindLastIndex(fibonacci_array, item => item == b);

        // Values merge when their indices are neighbours, e.g. 3 (index 3) and 5 (index 4), or
        // when both are 1. 2 and 2 share an index and their product is 4, so they do not merge.
        if (Mathf.Abs(index_1 - index_2) == 1 || ((a * b) == 1))
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Called with the larger value of a merging pair: for 2 and 3 it looks up 3 and returns
    /// fibonacci_array[4] = 5.
    /// </summary>
    int Next_fibonacci(int a)
    {
        int index_1 = System.Array.FindLastIndex(fibonacci_array, item => item == a);
        return fibonacci_array[index_1 + 1];
    }


    /// <summary>
    /// Removing the chosen square stops a two-tile spawn from using one square twice. The integer
    /// Random.Range leaves out its upper bound.
    /// </summary>
    Vector3 Random_pos()
    {
        Vector3 v = (Vector3)blank_list[Random.Range(0, blank_list.Count)];
        blank_list.Remove(v);
        return v;
    }


    int fibonacci_index(int a)
    {
        int index = System.Array.FindLastIndex(fibonacci_array, item => item == a);
        return index;
    }


    /// <summary>
    /// For a board 4 wide, 4/2 - 0.5 = 1.5, the midpoint between the tile centres at 0 and 3. Odd
    /// sizes use integer (n+1)/2, so 5 gives 3.
    /// </summary>
    Vector3 center_vector()
    {
        float x;
        if (horizontal_length % 2 == 0)
        {
            x = horizontal_length / 2 - 0.5f;
        }
        else
        {
            x = (horizontal_length + 1) / 2;
        }

        float y;
        if (vertical_length % 2 == 0)
        {
            y = vertical_length / 2 - 0.5f;
        }
        else
        {
            y = (vertical_length + 1) / 2;
        }

        return new Vector3(x, y, -10f);
    }


    /// <summary>
    /// A merged tile whose index is one above the current best, e.g. 13 (index 6) when the best is
    /// 8 (index 5), gets the larger tile pulse. Every other merged tile gets the small pop.
    /// </summary>
    void text_animation(int i, int j)
    {
        if (fibonacci_index(number_return(i, j)) - fibonacci_index(best_tile) == 1)
        {
            Gameobject_array[i, j].GetComponent<SelectObjects>().tile();
        }
        else
        {
            Gameobject_array[i, j].GetComponent<SelectObjects>().text_animation();
        }
    }

    /// <summary>
    /// Colours are written on a 0 to 255 scale and then divided by 255, which Unity's Color
    /// operator applies to every channel, alpha included. Indices 15 to 19 keep the default Color;
    /// they serve tiles of 1597 and above.
    /// </summary>
    void Color_initialization()
    {
        number_color_array[0] = new Color(250, 80, 80, 255);
        number_color_array[1] = new Color(56, 154, 250, 255);
        number_color_array[2] = new Color(35, 239, 73, 255);
        number_color_array[3] = new Color(236, 213, 18, 255);
        number_color_array[4] = new Color(255, 30, 131, 255);
        number_color_array[5] = new Color(54, 62, 163, 255);
        number_color_array[6] = new Color(31, 94, 55, 255);
        number_color_array[7] = new Color(255, 128, 0, 255);
        number_color_array[8] = new Color(0, 14, 204, 255);
        number_color_array[9] = new Color(120, 0, 0, 255);
        number_color_array[10] = new Color(120, 0, 0, 255);
        number_color_array[11] = new Color(120, 0, 0, 255);
        number_color_array[12] = new Color(120, 0, 0, 255);
        number_color_array[13] = new Color(120, 0, 0, 255);
        number_color_array[14] = new Color(120, 0, 0, 255);

        for (int i = 0; i < number_color_array.Length; i++)
        {
            number_color_array[i] = number_color_array[i] / 255;
        }
    }


    /// <summary>
    /// Indices 0 and 1 both hold 1, and each later entry is the sum of the two before it, ending at
    /// fibonacci_array[19] = 6765.
    /// </summary>
    void fibonacci_initialization()
    {
        fibonacci_array[0] = 1;
        fibonacci_array[1] = 1;

        for (int i = 2; i < fibonacci_array.Length; i++)
        {
            fibonacci_array[i] = (fibonacci_array[i - 1] + fibonacci_array[i - 2]);
        }
    }


    //****************************************************************

    void OnEnable()
    {
        // Resets the board and subscribes the swipe handlers. OnDisable removes them, so a
        // disabled or destroyed component gets no swipe calls.
        New_Game();
        Start_variable();
        EasyTouch.On_SwipeStart += On_DragStart;
        EasyTouch.On_SwipeEnd += On_DragEnd;
    }


    void On_DragStart(Gesture g)
    {
        // A swipe counts only if it begins while the camera is on the board at x 1.5.
        if (Camera.main.gameObject.transform.position.x == 1.5f)
        {
            canSwipe = true;
        }
    }


    void OnDisable()
    {
        EasyTouch.On_SwipeStart -= On_DragStart;
        EasyTouch.On_SwipeEnd -= On_DragEnd;
    }


    void On_DragEnd(Gesture g) // Used for detecting the swipe.
    {
        // Any finished swipe starts the clock, even one that does not lead to a move.
        game_start = true;
        if (doswipe && canSwipe)
        {
            if (g.swipe == EasyTouch.SwipeType.Left)
            {
                StartCoroutine(Move((int)direction.left));
            }

            else if (g.swipe == EasyTouch.SwipeType.Right)
            {
                StartCoroutine(Move((int)direction.Right));
            }

            else if (g.swipe == EasyTouch.SwipeType.Up)
            {
                StartCoroutine(Move((int)direction.Up));
            }

            else if (g.swipe == EasyTouch.SwipeType.Down)
            {
                StartCoroutine(Move((int)direction.Down));
            }
        }
    }


    /// <summary>
    /// Centres the background and game_fib on the board, enables setInScreen on each label and
    /// moves the labels to z -1.
    /// </summary>
    void UI_Management()
    {
        BG.SetActive(true);
        BG.GetComponent<setInScreen>().enabled = true;

        BG.transform.position = new Vector3(center_vector().x, center_vector().y, 0);

        position_Management(Score, true, -1);
        position_Management(HighScore, true, -1);
        position_Management(GameTime, true, -1);
        position_Management(BestTile, true, -1);
        position_Management(game_fib, true, -1);
        game_fib.transform.position = new Vector3(center_vector().x, game_fib.transform.position.y, game_fib.transform.position.z);
    }



    /// <summary>
    /// When pos is false, the position is left as it is and only setInScreen is enabled.
    /// </summary>
    void position_Management(GameObject g, bool pos, int z)
    {
        g.GetComponent<setInScreen>().enabled = true;

        if (pos)
        {
            g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y, z);
        }
    }

    // Restart the game
    void New_Game()
    {
        var All = GameObject.FindGameObjectsWithTag("Number");

        foreach (GameObject s in All)
        {
            if (s != null)
            {
                s.SetActive(false); // Destroy waits for the frame's end; hidden, it is not taken into the new grid
                Destroy(s);
            }
        }
    }



    /// <summary>
    /// Public restart that resets the board in place without reloading the scene.
    /// </summary>
    public void New_Game_1()
    {
        New_Game();
        Start_variable();
    }

    /// <summary>
    /// Resets the per-game state, rebuilds the arrays, loads saved scores, centres the camera and
    /// fills the lookup tables. Only then does it spawn the opening tiles, because spawning colours
    /// tiles through those tables.
    /// </summary>
    void Start_variable()
    {
        start = true;
        new_instantiate = false;
        doswipe = true;
        game_start = false;
        Game_over = false;
        Game_time = 0;

        horizontal_length = 4;
        vertical_length = 4;

        Number_Parent = GameObject.Find("Number_Parent");
        Grid = GameObject.Find("Grid");
        if (You_Win == null) You_Win = GameObject.Find("You_Win"); // Find misses it once it is hidden


        Gameobject_array = new GameObject[horizontal_length, vertical_length];
        number_color_array = new Color[20];
        fibonacci_array = new int[20];
        blank_list = new System.Collections.ArrayList();

        Curr_Score = 0;
        // GetInt returns 0 when no high score is saved.
        High_Score = PlayerPrefs.GetInt("High_Score_fibonacci");

        if (!PlayerPrefs.HasKey("best_tile_fibonacci"))
        {
            best_tile = 1;
        }
        else
        {
            best_tile = PlayerPrefs.GetInt("best_tile_fibonacci");
        }

        // On a 4×4 board the camera goes to (1.5, 1.5, -10), the x that Update and On_DragStart
        // test for.
        Camera.main.transform.position = new Vector3(center_vector().x, center_vector().y, -10f);
        Score.GetComponent<TextMesh>().text = "Score\n" + Curr_Score;
        HighScore.GetComponent<TextMesh>().text = "High Score\n" + High_Score;
        BestTile.GetComponent<TextMesh>().text = "Best Tile\n" + best_tile;

        Color_initialization();
        fibonacci_initialization();

        Instantiate();
        UI_Management();
        // Sets the zero point that Update subtracts from Time.time for the clock.
        Reset_time = Time.time;

        You_Win.transform.GetChild(0).GetComponent<Object_Listener>().OnObjectOnMouseUpAsButton = () => // one handler, however often the game starts
        {
            game_start = false;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Fibonacci");
        };
    }
}
