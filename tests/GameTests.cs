/*
 * Drives the scenes that Program builds with the same text commands a user types, then checks
 * scene names, tile texts, UI texts, sprites and the sound lines printed to the console. Each test
 * boots its scene with Start, and the board tests first replace the tiles with Board, so they do
 * not depend on where the game put its opening tiles. The constructor captures the console and
 * seeds Random before any test runs, so the printed sounds can be searched and the random draws
 * repeat from run to run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes that the example builds, with its commands, as a user would.
public class GameTests
{
    /// <summary>
    /// Collects everything printed, including the "sound: name" lines that AudioSource.Play writes.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        UnityEngine.Random.InitState(1);
    }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }

    static int Tiles { get { return GameObject.FindGameObjectsWithTag("Number").Length; } }

    static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

    static string Sprite(GameObject o) { return o.GetComponent<SpriteRenderer>().sprite.name; }

    static GameObject At(int x, int y)
    {
        // Matches the whole position, z included, against the -1 that Board gives its tiles. First
        // throws if no tile is there.
        return GameObject.FindGameObjectsWithTag("Number").First(t => t.transform.position == new Vector3(x, y, -1));
    }

    /// <summary>
    /// A bottom row of 2 and 5 with two empty cells reads "2 5 . .".
    /// </summary>
    static string Row(int y) { return string.Join(" ", Enumerable.Range(0, 4).Select(x => Program.Tile(x, y)).Select(t => t == "" ? "." : t)); }

    static void Start(string scene)
    {
        Program.Boot(scene);
        // Runs half a second of frames, as Main does before it reads its first command.
        Host.Run(0.5f);
    }

    // Lays the tiles out from the bottom row up ("." for none), in columns packed downward, so
    // that "down" changes nothing and lets the game take them in.
    static void Board(params string[] rows)
    {
        GameObject game = GameObject.Find("Game");
        // Takes the tile prefab from whichever game script sits on Game, so Board serves both 2048
        // and Fibonacci.
        GameObject number = game.GetComponent<script_2048>() != null ? game.GetComponent<script_2048>().Number : game.GetComponent<Fibonacci>().Number;
        // Clears every tile, including the ones the game placed at the start.
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Number")) UnityEngine.Object.Destroy(tile);
        for (int y = 0; y < rows.Length; y++)
        {
            string[] cells = rows[y].Split(' ');
            for (int x = 0; x < cells.Length; x++)
                if (cells[x] != ".")
                {
                    var tile = (GameObject)UnityEngine.Object.Instantiate(number, new Vector3(x, y, -1), Quaternion.identity);
                    tile.transform.GetChild(0).GetComponent<TextMesh>().text = cells[x];
                }
        }
        // The answer is null only when Do knows the command, so this also proves that "down" was
        // accepted.
        Assert.Null(Program.Do("down"));
    }

    [Fact]
    public void Intro_opens_the_menu_after_three_seconds()
    {
        // A null scene is what Main passes when it gets no argument.
        Start(null);
        // Start has already run 0.5 s, so the clock is at 2.8 s here and 3.1 s after the next
        // wait.
        Program.Do("wait 2.3");
        Assert.Equal("intro", Scene);
        Program.Do("wait 0.3");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void Menu_buttons_open_the_games_and_the_games_lead_back()
    {
        Start("menu");
        // Do runs 0.5 s of frames after the click, so the load asked for during a frame has taken
        // effect before the check.
        Program.Do("click Play2048");
        Assert.Equal("2048", Scene);
        Program.Do("click Menu");
        Assert.Equal("menu", Scene);
        Program.Do("click PlayKids");
        Assert.Equal("2048_kids", Scene);
        Program.Do("esc");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void Escape_in_the_menu_asks_to_quit()
    {
        Start("menu");
        Program.Do("esc");
        Assert.Equal("Quit", Scene);
        Program.Do("click No");
        Assert.Equal("menu", Scene);
        Program.Do("esc");
        Program.Do("click Yes");
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void Keys_slide_and_merge_tiles_and_keep_the_score()
    {
        Start("2048");
        // Rows are listed bottom first: the 2s sit at (0, 0) and (0, 1), and up merges them into a
        // 4 at (0, 3). The tile count of 2 is the 4 plus the new tile added after the move.
        Board("2 . . .", "2 . . .");
        Program.Do("up");
        Assert.Equal("4", Program.Tile(0, 3));
        Assert.Equal(2, Tiles);
        Assert.Equal("Score\n4", Text("Score"));
        Assert.Equal("High Score\n4", Text("HighScore"));
        Assert.Equal("Best Tile\n4", Text("BestTile"));
        Program.Do("wait 1");
        Assert.NotEqual("Time\n00:00", Text("GameTime"));
        // The 4 takes the niebieski colour that Circles sets, written here as a Color divided by
        // 255.
        Assert.True(At(0, 3).GetComponent<SpriteRenderer>().color == new Color(0, 180, 250, 255) / 255f);
        foreach (string sound in new[] { "fuzja", "high", "tile" }) Assert.Contains("sound: " + sound, output.ToString());
    }

    [Fact]
    public void A_swipe_moves_the_tiles_through_EasyTouch()
    {
        Start("2048");
        // The 2s sit at x 1 and x 3. The drag from the middle of the screen slides them left and
        // merges them at (0, 0).
        Board(". 2 . 2");
        Assert.Null(Program.Do("swipe left"));
        Assert.Equal("4", Program.Tile(0, 0));
    }

    [Fact]
    public void A_full_board_with_no_merge_is_game_over_and_a_click_restarts()
    {
        Start("2048");
        // Left merges the two 2s in the top row into a 4, which is why the high score reads 4
        // after the restart.
        Board("128 256 512 1024", "8 16 32 64", "64 128 256 512", "2 2 8 16");
        Program.Do("left");
        Assert.Equal("Game Over", Text("You_Win"));
        Assert.NotNull(GameObject.Find("tekstGameOver"));
        // A single listener shows that the restart handler was added once and not once per game
        // over.
        Assert.Single(GameObject.Find("You_Win_Button").GetComponent<Object_Listener>().OnObjectOnMouseUpAsButton.GetInvocationList());
        Program.Do("click You_Win_Button");
        Assert.Equal(2, Tiles);
        Assert.Equal("High Score\n4", Text("HighScore"));
        GameObject.Find("Game").GetComponent<script_2048>().New_Game_1();
        Assert.Equal(2, Tiles);
    }

    [Fact]
    public void A_full_board_with_a_merge_left_is_not_game_over()
    {
        Start("2048");
        // This board differs from the game-over board only at (0, 1), where a 64 stands in for the
        // 8.
        Board("128 256 512 1024", "64 16 32 64", "64 128 256 512", "2 2 8 16");
        Program.Do("left");
        Assert.Null(GameObject.Find("tekstGameOver"));
        Assert.Null(GameObject.Find("You_Win"));
    }

    [Fact]
    public void A_2048_tile_wins_the_trophy_and_a_click_lets_play_go_on()
    {
        Start("2048");
        Board("1024 1024");
        Program.Do("left");
        Assert.Equal("You Win!", Text("You_Win"));
        Assert.NotNull(GameObject.Find("Puchar"));
        Assert.Contains("sound: winner", output.ToString());
        Program.Do("click You_Win_Button");
        Program.Do("right");
        Assert.Null(GameObject.Find("You_Win"));
        // The tiles are the 2048, the tile added after left and the tile added after right.
        Assert.Equal(3, Tiles);
        GameObject.Find("Game").GetComponent<script_2048>().New_Game_1();
        Board("1024 1024");
        Program.Do("left");
        Assert.Equal("You Win!", Text("You_Win"));
        // Splitting on the text gives one more piece than there are matches, so this counts two
        // wins, one in each game.
        Assert.Equal(2, output.ToString().Split("sound: winner").Length - 1);
    }

    [Fact]
    public void Kids_play_with_toys_that_fill_their_shadows_and_the_2048_toy_wins()
    {
        Start("2048_kids");
        Board("2 2");
        Program.Do("left");
        // With the digits hidden, Tile returns the sprite name: the 4 shows toy2, because toy1 is
        // the 2.
        Assert.Equal("toy2", Program.Tile(0, 0));
        Assert.Equal("toy2", Sprite(GameObject.Find("Cienie2")));
        Assert.Contains("sound: nowyObrazek", output.ToString());
        Board("1024 1024");
        Program.Do("left");
        Assert.Equal("toy11", Sprite(GameObject.Find("Cienie11")));
        Assert.Equal("You Win!", Text("You_Win"));
        Assert.NotNull(GameObject.Find("Puchar"));
        Program.Do("click You_Win_Button");
        Assert.Equal(2, Tiles);
        // The restart puts the shadow back, so the 2048 toy can win again.
        Assert.Equal("toy11_shadow", Sprite(GameObject.Find("Cienie11")));
    }

    [Fact]
    public void Fibonacci_merges_consecutive_numbers_until_game_over_and_starts_again()
    {
        Start("Fibonacci");
        Board("1 1 2 3");
        // Row 0 becomes 1+1 = 2 and 2+3 = 5, for a score of 2 + 5 = 7 and a best tile of 5.
        Program.Do("left");
        Assert.StartsWith("2 5 ", Row(0));
        Assert.Equal("Score\n7", Text("Score"));
        Assert.Equal("Best Tile\n5", Text("BestTile"));
        // Only the top row's 1 and 1 can merge. That adds 2 to the score of 7 carried from the
        // first board, so the high score is 9.
        Board("5 5 5 5", "5 5 5 5", "5 5 5 5", "1 1 5 5");
        Program.Do("left");
        Assert.Equal("Game Over", Text("You_Win"));
        Assert.Single(GameObject.Find("You_Win_Button").GetComponent<Object_Listener>().OnObjectOnMouseUpAsButton.GetInvocationList());
        Program.Do("click You_Win_Button");
        Assert.Equal(2, Tiles);
        Assert.Equal("High Score\n9", Text("HighScore"));
        GameObject.Find("Game").GetComponent<Fibonacci>().New_Game_1();
        Assert.Equal(2, Tiles);
    }

    [Fact]
    public void Fibonacci_refuses_numbers_that_are_not_consecutive()
    {
        Start("Fibonacci");
        // Row 0's 2 and 5 are not neighbours in the sequence and stay apart. Row 1's 1 and 2 are
        // neighbours and become 3 at (0, 1).
        Board("2 5", "1 2");
        Program.Do("left");
        Assert.Equal("2", Program.Tile(0, 0));
        Assert.Equal("5", Program.Tile(1, 0));
        Assert.Equal("3", Program.Tile(0, 1));
    }

    [Fact]
    public void The_scores_sit_at_the_screen_edges()
    {
        Start("2048");
        Camera camera = Camera.main;
        // The camera's orthographicSize is 4 on a 480 by 800 screen, so the half width is 4 * 480
        // / 800 = 2.4. The score's left edge must sit at x -2.4 and its top edge at y 4.
        float width = camera.orthographicSize * Screen.width / Screen.height, height = camera.orthographicSize;
        Transform score = GameObject.Find("Score").transform, best = GameObject.Find("BestTile").transform;
        Assert.Equal(camera.transform.position.x - width, score.position.x - score.localScale.x / 2, 4);
        Assert.Equal(camera.transform.position.y + height, score.position.y + score.localScale.y / 2, 4);
        Assert.Equal(camera.transform.position.x + width, best.position.x + best.localScale.x / 2, 4);
        Assert.Equal(camera.transform.position.y - height, best.position.y - best.localScale.y / 2, 4);
    }

    [Fact]
    public void Flares_grow_spin_and_vanish_tiles_take_circles_and_the_menu_spins()
    {
        Start("2048");
        Assert.All(GameObject.FindGameObjectsWithTag("Number"), tile => Assert.Equal("RedCircle", Sprite(tile)));
        Board("2 2");
        Host.Press(KeyCode.LeftArrow);
        // Press plus 0.4 s, instead of Do's 0.5 s, catches the flare partway through. 0.27 lies
        // just under the 0.28 of flarka.
        Host.Run(0.4f);
        Assert.Equal("BlackCircle", Sprite(At(0, 0)));
        Transform flare = GameObject.Find("flara").transform;
        Assert.InRange(flare.localScale.x, 0.01f, 0.27f);
        Assert.NotEqual(0, flare.eulerAngles.z);
        // A further second lets the flare reach flarka's size and go away.
        Host.Run(1);
        Assert.Null(GameObject.Find("flara"));
        Start("menu");
        // The cube's angle is read after Start's half second, so a further half second must change
        // it.
        float angle = GameObject.Find("Cube").transform.eulerAngles.x;
        Host.Run(0.5f);
        Assert.NotEqual(angle, GameObject.Find("Cube").transform.eulerAngles.x);
    }

    [Fact]
    public void Four_equal_tiles_in_a_row_merge_into_two()
    {
        Start("2048");
        // Each pair merges once: 2 2 2 2 gives 4 4, and with the added tile that makes 3 tiles.
        Board("2 2 2 2");
        Program.Do("left");
        Assert.StartsWith("4 4 ", Row(0));
        Assert.Equal(3, Tiles);
    }

    [Fact]
    public void Only_a_move_that_changes_the_board_adds_a_tile()
    {
        Start("2048");
        // The tiles are already packed left, so left changes nothing and adds no tile, while right
        // moves them and adds one.
        Board("2 4");
        Program.Do("left");
        Assert.Equal(2, Tiles);
        Program.Do("right");
        Assert.Equal(3, Tiles);
    }

    [Fact]
    public void The_high_score_stays_through_the_menu_and_a_lower_score()
    {
        Start("2048");
        Board("2 2");
        Program.Do("left");
        Program.Do("esc");
        Program.Do("click Play2048");
        // The new game's score starts at 0, but the 4 earned in the previous game remains the high
        // score.
        Program.Do("up");
        Assert.Equal("Score\n0", Text("Score"));
        Assert.Equal("High Score\n4", Text("HighScore"));
    }
}
