/*
 * Places one coloured box once four equal 2.25-unit rays from this object's centre (up, down, left
 * and right) have each missed everything at least once, then scores 5 for the player whose turn
 * flag is set. The direction flags latch and are never reset, so misses in different frames add
 * up. Unlike the other shape checks here, the level counter it raises depends on the active
 * scene's name.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class MakeSquare : MonoBehaviour
{
    public GameObject Box;
    Transform myTransform;
    GameObject temp;
    private Boolean Left;
    private Boolean Right;
    private Boolean Upward;
    private Boolean Downward;
    private Boolean once = true;
    void Start()
    {
        myTransform = GetComponent<Transform>();
    }
    void Update()
    {
        // For detecting the Square

        RaycastHit hitInfo;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.up), out hitInfo, (2.25f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(0, 2.25f, 0));
        }
        else
        {
            Upward = true;
        }

        RaycastHit hitInfo1;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.down), out hitInfo1, (2.25f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(0, -2.25f, 0));
        }
        else
        {
            Downward = true;
        }

        RaycastHit hitInfo2;
        // The sideways reach is the same 2.25 units as the vertical rays, unlike the rectangle
        // check's 4.25.
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.left), out hitInfo2, (2.25f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(-2.25f, 0, 0));

        }
        else
        {
            Left = true;
        }

        
        RaycastHit hitInfo3;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.right), out hitInfo3, (2.25f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(2.25f, 0, 0));
        }
        else
        {
            Right = true;
        }

        if (Upward == true && Downward == true && Left == true && Right == true && once == true )
        {
            ChancesManager.CancelChance = true;
            temp = Instantiate(Box, transform.position, Quaternion.identity);

            // The name is matched exactly: in "Level 1" Level1 rises, in "Level 2" Level2 rises,
            // and in any other scene no counter changes, though the box, the score and
            // CancelChance still apply.
            if(SceneManager.GetActiveScene().name == "Level 1")
            {
                GameOver.Level1++;
            }
            if (SceneManager.GetActiveScene().name == "Level 2")
            {
                GameOver.Level2++;
            }

            if (ChancesManager.PlayerOneChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerOneBoxColour;
                ScoreManager.ScoreOfPlayer1 =  ScoreManager.ScoreOfPlayer1 + 5;
            }
            else if (ChancesManager.PlayerTwoChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerTwoBoxColour;
                ScoreManager.ScoreOfPlayer2 =  ScoreManager.ScoreOfPlayer2 + 5;
            }
            // Clearing once means this instance never places another box, even though all four
            // flags remain true.
            once = false;
        }

    }
}
