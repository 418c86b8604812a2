/*
 * Places one coloured box once rays cast up, left and right from this object's centre have each
 * missed everything at least once; there is no downward ray. Each miss latches its flag for good,
 * and the once flag stops a second box. The box is turned 180 degrees about Y and scores 10 for
 * the player whose turn flag is set.
 */
using UnityEngine;
using System;

public class MakeRotatedTriangle : MonoBehaviour
{
    public GameObject Box;
    GameObject temp;
    private Boolean Upward;
    private Boolean Left;
    private Boolean Right;
    private Boolean once = true;
    void Update()
    {
        // for detecting the rotatedtriangle 
        RaycastHit hitInfo;
        // All three rays reach 1.5 units and turn with this object's rotation through
        // TransformDirection.
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.up), out hitInfo, (1.5f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(0, 1.5f, 0));
        }
        else
        {
            Upward = true;
        }

        RaycastHit hitInfo2;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.left), out hitInfo2, 1.5f))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(-1.5f, 0, 0));

        }
        else
        {
            Left = true;
        }


        RaycastHit hitInfo3;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.right), out hitInfo3, (1.5f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(1.5f, 0, 0));
        }
        else
        {
            Right = true;
        }

        if (Upward == true && Left == true && Right == true && once == true)
        { 
            
            ChancesManager.CancelChance = true;
            temp = Instantiate(Box, transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            GameOver.Level3++;
            // Player one is checked first. When neither turn flag is set, the box keeps its prefab
            // material and no one scores, yet Level3 is still counted.
            if (ChancesManager.PlayerOneChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerOneBoxColour;
                ScoreManager.ScoreOfPlayer1 = ScoreManager.ScoreOfPlayer1 + 10;
            }
            else if (ChancesManager.PlayerTwoChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerTwoBoxColour;
                ScoreManager.ScoreOfPlayer2 = ScoreManager.ScoreOfPlayer2 + 10;
            }
            once = false;
        }

    }
}
