/*
 * Plays the example's scenes through Host.Play with a player's command lines and checks the text
 * that its show commands print. Play is the one way in. It first puts every writable static field
 * of the game's assembly back to the value read before any test ran, then points standard error at
 * a shared log, so what the game writes with Debug.Log can be asserted too. ClickEveryLine plays
 * twice: once to list the board's lines, then again with a click on each. AssertGameOver builds on
 * it to check the cells, scores and winner at the end of a whole game.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// One test per feature of the game, played through the example's scenes as a player gives the commands.
public class JobTests
{
    /// <summary>
    /// Shared by every test. Play empties it and points standard error at it before each play, so
    /// it holds only the last play's log.
    /// </summary>
    static readonly StringWriter log = new StringWriter();

    // The first values of src/'s static fields, read before any play.
    static readonly (FieldInfo field, object value)[] firstValues = typeof(SetObjects).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly).Select(field => (field, field.GetValue(null))).ToArray();

    // Starts the player afresh, src/'s static fields back to their first values. Returns what `show` printed.
    static string Play(params string[] commands)
    {
        // Constants and readonly fields are left out of the snapshot. Every other static field is
        // restored before Host.Play loads its first scene.
        foreach (var (field, value) in firstValues) field.SetValue(null, value);
        log.GetStringBuilder().Clear();
        Console.SetError(log);
        var output = new StringWriter();
        // The commands become lines of one reader, and the play ends when the reader runs dry.
        Host.Play(new StringReader(string.Join("\n", commands)), output);
        return output.ToString();
    }

    // Clicks every line of the board that the commands lead to, in the order `show` lists them.
    static string[] ClickEveryLine(params string[] commands) =>
        commands.Concat(Play(commands.Append("show").ToArray()).Split('\n').Where(line => line.StartsWith("line "))
            .Select(line => "click " + string.Join(' ', line.Split(' ')[1..3]))).Append("show").ToArray();

    /// <summary>
    /// Counts printed lines by their prefix, such as "line " or "cell ".
    /// </summary>
    static int Count(string shown, string start) => shown.Split('\n').Count(line => line.StartsWith(start));

    [Fact]
    public void MenuNavigation()
    {
        // Every Play starts at MainMenu, so each press here is made on the main menu.
        Assert.StartsWith("scene NameAndColourSelection", Play("press NextSceneAddOne", "show"));
        var shown = Play("press NextScene", "show", "press ReturnToMainMenu", "show");
        // MainMenu and Help hold no text, image or camera, so show prints only their scene line.
        Assert.Equal("scene Help\nscene MainMenu\n", shown);
        shown = Play("press NextSceneAddTwo", "show");
        Assert.Contains("scene Level 1\ncamera 8\n", shown);
        Assert.Equal(27, Count(shown, "line "));
        shown = Play("press NextSceneAddThree", "show");
        Assert.Contains("scene Level 2\ncamera 10.5\n", shown);
        Assert.Equal(31, Count(shown, "line "));
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        // Quiit is the method name as the game spells it. After it the player stops, so the second
        // show never runs.
        Assert.Equal("scene MainMenu\n", Play("show", "press Quiit", "show"));
        // Escape on the main menu ends the player before show runs, so nothing is printed.
        Assert.Equal("", Play("key escape", "show"));
    }

    [Fact]
    public void PlayerNamesGiveTheTurnAndWinnerLines()
    {
        // Names with spaces reach the text fields whole, since type keeps the rest of its line.
        var start = new[] { "press NextSceneAddOne", "type 1 Alexanderthegreat Smith", "type 2 Bo Diddley", "press squareChoice1" };
        var shown = Play(start.Concat(new[] { "show", "click -10 -6.5", "show" }).ToArray());
        // Expects a long name to be cut to its first ten letters plus two dots.
        Assert.Contains("text Turn: Alexandert..'s turn", shown);
        Assert.Contains("text Turn: Bo's turn", shown);
        Assert.Contains("text Winner: Bo DiddleyWins", Play(ClickEveryLine(start)));
        // With no names typed, the turn text keeps its default wording, doubled spaces included.
        Assert.Contains("text Turn: Player  one's  Turn \n", Play("press NextSceneAddTwo", "show"));
        Assert.Contains("text Turn: Player  two's  Turn \n", Play("press NextSceneAddTwo", "click -10 -6.5", "show"));
    }

    [Fact]
    public void PickedColoursDrawLinesAndCellsAndTintTheTurn()
    {
        var shown = Play("press NextSceneAddOne", "press selectedYellow", "press selectedRed1", "show", "press squareChoice1", "show",
            "click -10 -6.5", "click -12.5 -4", "click -7.5 -4", "show", "click -10 -1.5", "show");
        // The two spaces are there because the swatch has no material.
        Assert.Contains("image ColourSelectOneo:  RGBA(1.000, 1.000, 1.000, 1.000)", shown);
        Assert.Contains("image ColourSelectOne:  RGBA(1.000, 1.000, 1.000, 0.000)", shown);
        Assert.Contains("image ColourSelectTwo:  RGBA(1.000, 1.000, 1.000, 1.000)", shown);
        Assert.Contains("image background: UIYellow", shown);
        Assert.Contains("image background: UIRed", shown);
        Assert.Contains("text Player2: 0 RGBA(1.000, 0.000, 0.000, 1.000)", shown);
        Assert.Contains("line -10 -6.5 Yellow", shown);
        Assert.Contains("line -12.5 -4 Red", shown);
        Assert.Contains("cell -10 -4 BoxRed", shown);
    }

    [Fact]
    public void ShapeAndSizeButtonsSwitchPanelsAndLoadTheirBoards()
    {
        var shown = Play("press NextSceneAddOne", "press ShowShape", "show", "press Previous", "show", "press Next", "press Next", "show",
            "press ChoosedTri", "show", "press ShowMenu", "show");
        // The text before the first header is empty, so [1..] leaves the five screens in the order
        // they were shown.
        var screens = shown.Split("scene NameAndColourSelection\n")[1..];
        Assert.Equal("text ShapeSelection: Choose a shape\ntext square: Squares\n", screens[0]);
        Assert.Equal("text ShapeSelection: Choose a shape\ntext hexagon: Hexagons\n", screens[1]);
        Assert.Equal("text ShapeSelection: Choose a shape\ntext rectangle: Rectangles\n", screens[2]);
        Assert.Equal("text level: Choose a size\ntext triangleChoice: Triangle boards\n", screens[3]);
        Assert.StartsWith("text nameSelection: Names and colours\n", screens[4]);
        shown = Play("press NextSceneAddOne", "press ChoosedSqu", "press squareChoice4", "show");
        Assert.Contains("camera 17\n", shown);
        // 11 * 6 + 12 * 5 = 126 lines on the squareChoice4 board.
        Assert.Equal(11 * 6 + 12 * 5, Count(shown, "line "));
        Assert.Contains("camera 19.5\n", Play("press NextSceneAddOne", "press ChoosedHexa", "press HexagonChoice3", "show"));
        Assert.Equal("scene MainMenu\n", Play("press NextSceneAddOne", "key escape", "show"));
    }

    [Fact]
    public void SquareGame()
    {
        // The four clicks sit 2.5 from (-10, -4) on each side. They are the sides of the cell that
        // show then reports as "cell -10 -4".
        var shown = Play("press NextSceneAddTwo", "click -10 -6.5", "click -12.5 -4", "click -7.5 -4", "click -10 -1.5", "show");
        Assert.Contains("text Player2: 5 ", shown);
        Assert.Contains("text Turn: Player  two's  Turn ", shown);
        Assert.Contains("cell -10 -4 BoxGreen", shown);
        AssertGameOver(new[] { "press NextSceneAddTwo" }, 10, 20, 30, "Player2Wins");
    }

    // Every line of the board clicked, in order: the cells filled, both scores and the winner line.
    static void AssertGameOver(string[] start, int cells, int scoreOne, int scoreTwo, string winner)
    {
        // Lines are clicked in show's order, so for a given board the result, winner included, is
        // always the same.
        var shown = Play(ClickEveryLine(start));
        Assert.Equal(cells, Count(shown, "cell "));
        Assert.Contains($"text Player1: {scoreOne} ", shown);
        Assert.Contains($"text Player2: {scoreTwo} ", shown);
        // The newline makes the winner line match as a whole.
        Assert.Contains("text Winner: " + winner + "\n", shown);
    }

    [Fact]
    public void RectangleGame() => AssertGameOver(new[] { "press NextSceneAddThree" }, 12, 50, 40, "Player1Wins");

    [Fact]
    public void TriangleGame() =>
        AssertGameOver(new[] { "press NextSceneAddOne", "press ChoosedTri", "press TriangleChoice1" }, 16, 80, 80, "Draw BetweenPlayers");

    [Fact]
    public void HexagonGame() =>
        AssertGameOver(new[] { "press NextSceneAddOne", "press ChoosedHexa", "press HexagonChoice1" }, 3, 5, 10, "Player2Wins");

    [Fact]
    public void PauseIgnoresClicksUntilResumed()
    {
        // Escape pauses the game, and the first click is ignored. The second escape resumes, and
        // the same click then draws the line. Menu then opens and closes the pause panel.
        var shown = Play("press NextSceneAddTwo", "key escape", "click -10 -6.5", "show", "key escape", "click -10 -6.5", "show",
            "press Menu", "show", "press Menu", "show");
        // Splitting on "scene " leaves an empty first part, so screens[1] to screens[4] are the
        // four shows.
        var screens = shown.Split("scene ");
        Assert.Contains("text PauseMenu: Paused", screens[1]);
        Assert.Contains("line -10 -6.5 hidden", screens[1]);
        Assert.DoesNotContain("Paused", screens[2]);
        Assert.Contains("line -10 -6.5 Blue", screens[2]);
        Assert.Contains("Paused", screens[3]);
        Assert.DoesNotContain("Paused", screens[4]);
    }

    [Fact]
    public void RestartAndLeaveResetTheGame()
    {
        // The four sides of the cell at (-10, -4), closed in this order.
        var closeCell = new[] { "click -10 -6.5", "click -12.5 -4", "click -7.5 -4", "click -10 -1.5" };
        var start = new[] { "press NextSceneAddOne", "press squareChoice2" }.Concat(closeCell).Append("press restart").ToArray();
        var shown = Play(start.Append("show").ToArray());
        Assert.Contains("camera 11\n", shown);
        Assert.Contains("text Player2: 0 ", shown);
        Assert.Equal(0, Count(shown, "cell "));
        // 7 * 4 + 8 * 3 = 52 lines are hidden again after restart.
        Assert.Equal(7 * 4 + 8 * 3, shown.Split('\n').Count(line => line.StartsWith("line ") && line.EndsWith(" hidden")));
        Assert.Contains("text Winner: ", Play(ClickEveryLine(start)));
        // Leaving through the pause menu and coming back must also start Level 1 with no score and
        // no cells.
        shown = Play(new[] { "press NextSceneAddTwo" }.Concat(closeCell).Concat(new[] { "key escape", "press ReturnToMainMenu", "show", "press NextSceneAddTwo", "show" }).ToArray());
        Assert.StartsWith("scene MainMenu\nscene Level 1\n", shown);
        Assert.Contains("text Player2: 0 ", shown);
        Assert.Equal(0, Count(shown, "cell "));
    }

    [Fact]
    public void DistanceBetweenLogsTheCentreOnce()
    {
        // Level 1 has no DistanceBetween, so a second of play there logs nothing.
        Play("press NextSceneAddTwo", "wait 1");
        Assert.Empty(log.ToString());
        Play("press NextSceneAddOne", "press ChoosedTri", "press LoadLevel", "wait 1");
        // (2.50, 1.67, 0.00) is the mean of the corners (0, 0), (2.5, 5) and (5, 0) that Level 3
        // gives the tool, and it is logged once in a second of play.
        Assert.Equal("(2.50, 1.67, 0.00)\n", log.ToString());
    }
}
