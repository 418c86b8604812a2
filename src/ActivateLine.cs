/*
 * Clicking this line while the game is not paused shows it in the current player's material and
 * makes it unclickable; 0.025 seconds later ChancesManager.ChangeChances is asked to pass the
 * turn.
 */
using UnityEngine;

public class ActivateLine : MonoBehaviour
{

    ChancesManager chances;

    // Start is called before the first frame update
    void Start()
    {
        chances = FindObjectOfType<ChancesManager>();
    }

    private void OnMouseUpAsButton()
    {
        if (PauseMenu .GameIsPaused==false )
            {
                GetComponent<MeshRenderer>().enabled = true;
                // Turning off the collider stops the same line from being claimed again.
                GetComponent<Collider>().enabled = false;
                if (ChancesManager.PlayerOneChances==true)
                {
                    GetComponent<MeshRenderer>().material = SetObjects.playerOneColour;
                }
                else if(ChancesManager.PlayerTwoChances==true)
                {
                    GetComponent<MeshRenderer>().material = SetObjects.playerTwoColour;
                }
                Invoke("invokations",0.025f);
           } 
    }
    void invokations()
    {
        chances.ChangeChances();
    }
    
}
