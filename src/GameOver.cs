/*
 * Ends a level and announces the result. Every frame, Update matches the active scene's name to
 * one of four levels and compares that level's counter with its box total. When they are equal, it
 * compares the two ScoreManager scores, writes the winner or a draw into text, and activates the
 * Gameover object. A winner is shown by their SetObjects name when one is set, otherwise by a
 * default label. Start zeroes only the four level counters, not the box totals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Per-level counters that Update compares against the matching box totals below.
    /// </summary>
    public static int Level1 = 0, Level2 = 0, Level3 = 0, Level4 = 0;
    /// <summary>
    /// Box totals per level; DotsTriangleSetup adds one to Level3boxes for each triangle detector
    /// it places.
    /// </summary>
    public static int Level1boxes = 0, Level2boxes = 0, Level3boxes = 0, Level4boxes = 0;
    public GameObject Gameover;
    public Text text;

    void Start()
    {
        // Only the counters are reset here; the box totals keep whatever value they already hold.
        Level1 = 0; Level2 = 0; Level3 = 0; Level4 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so while the counts stay equal the text is rewritten and the panel
        // re-activated on each frame. The four level branches differ only in scene name and
        // counter pair.
        if(SceneManager.GetActiveScene().name=="Level 1" && Level1 == Level1boxes)
        {
            if(ScoreManager.ScoreOfPlayer1 > ScoreManager.ScoreOfPlayer2)
            {
                // A null or empty name falls back to the default label; a set name is joined
                // directly to "Wins".
                if(SetObjects.PlayerOneName != null && SetObjects.PlayerOneName!="")
                {
                    text.text = SetObjects.PlayerOneName + "Wins";
                }
                else
                {
                    text.text = "Player1Wins";
                }
            }
            else if(ScoreManager.ScoreOfPlayer1 < ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerTwoName != null && SetObjects.PlayerTwoName != "")
                {
                    text.text = SetObjects.PlayerTwoName + "Wins";
                }
                else
                {
                    text.text = "Player2Wins";
                }
            }
            else if(ScoreManager.ScoreOfPlayer1 == ScoreManager.ScoreOfPlayer2)
            {
                text.text = "Draw BetweenPlayers";
            }
            // Runs after whichever result text was chosen, so the panel never appears with stale
            // text from this pass.
            Gameover.SetActive(true);
        }
        else if(SceneManager.GetActiveScene().name == "Level 2" && Level2 == Level2boxes)
        {
            if (ScoreManager.ScoreOfPlayer1 > ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerOneName != null && SetObjects.PlayerOneName != "")
                {
                    text.text = SetObjects.PlayerOneName + "Wins";
                }
                else
                {
                    text.text = "Player1Wins";
                }
            }
            else if (ScoreManager.ScoreOfPlayer1 < ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerTwoName != null && SetObjects.PlayerTwoName != "")
                {
                    text.text = SetObjects.PlayerTwoName + "Wins";
                }
                else
                {
                    text.text = "Player2Wins";
                }
            }
            else if (ScoreManager.ScoreOfPlayer1 == ScoreManager.ScoreOfPlayer2)
            {
                text.text = "Draw BetweenPlayers";
            }
            Gameover.SetActive(true);
        }
        else if (SceneManager.GetActiveScene().name == "Level 3" && Level3 == Level3boxes)
        {
            if (ScoreManager.ScoreOfPlayer1 > ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerOneName != null && SetObjects.PlayerOneName != "")
                {
                    text.text = SetObjects.PlayerOneName + "Wins";
                }
                else
                {
                    text.text = "Player1Wins";
                }
            }
            else if (ScoreManager.ScoreOfPlayer1 < ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerTwoName != null && SetObjects.PlayerTwoName != "")
                {
                    text.text = SetObjects.PlayerTwoName + "Wins";
                }
                else
                {
                    text.text = "Player2Wins";
                }
            }
            else if (ScoreManager.ScoreOfPlayer1 == ScoreManager.ScoreOfPlayer2)
            {
                text.text = "Draw BetweenPlayers";
            }
            Gameover.SetActive(true);
        }
        else if (SceneManager.GetActiveScene().name == "Level 4" && Level4 == Level4boxes)
        {
            if (ScoreManager.ScoreOfPlayer1 > ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerOneName != null && SetObjects.PlayerOneName != "")
                {
                    text.text = SetObjects.PlayerOneName + "Wins";
                }
                else
                {
                    text.text = "Player1Wins";
                }
            }
            else if (ScoreManager.ScoreOfPlayer1 < ScoreManager.ScoreOfPlayer2)
            {
                if (SetObjects.PlayerTwoName != null && SetObjects.PlayerTwoName != "")
                {
                    text.text = SetObjects.PlayerTwoName + "Wins";
                }
                else
                {
                    text.text = "Player2Wins";
                }
            }
            else if (ScoreManager.ScoreOfPlayer1 == ScoreManager.ScoreOfPlayer2)
            {
                text.text = "Draw BetweenPlayers";
            }
            Gameover.SetActive(true);
        }
    }
}
