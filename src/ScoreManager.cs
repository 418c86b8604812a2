/*
 * Holds both players' scores in static counters raised by the static increment methods, and copies
 * them into two TextMesh labels every frame; GameOver reads the same counters to pick the winner.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static int ScoreOfPlayer1 = 0;
    public static int ScoreOfPlayer2 = 0;
    public TextMesh P1Text, P2Text;

    // Update is called once per frame
    void Update()
    {
        P1Text.text = ScoreOfPlayer1.ToString();
        P2Text.text = ScoreOfPlayer2.ToString();
    }

    public static void IncreseScoreOfPlayerOne()
    {
        ScoreOfPlayer1++;
    }
    public static void IncreseScoreOfPlayerTwo()
    {
        ScoreOfPlayer2++;
    }
}
