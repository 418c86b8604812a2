/*
 * Places one coloured box once rays cast down, left and right from this object's centre have each
 * missed everything at least once. It mirrors the rotated-triangle check but tests downward
 * instead of upward. Miss flags latch permanently, and once prevents a second box. The box is
 * turned 180 degrees about Y and earns 10 points.
 */
using UnityEngine;
using System;

public class MakeStriaghtTriangle : MonoBehaviour
{
    public GameObject Box;
    GameObject temp;
    private Boolean Downward;
    private Boolean Left;
    private Boolean Right;
    private Boolean once = true;
    void Update()
    {
        //for detecting the first upperTriangle 
        RaycastHit hitInfo1;
        // Each ray reaches 1.5 units. A hit only draws a debug line and leaves the flag unchanged.
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.down), out hitInfo1, (1.5f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(0, -1.5f, 0));
        }
        else
        {
            Downward = true;
        }

        //for detecting the second upperTriangle 
        RaycastHit hitInfo2;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.left), out hitInfo2, 1.5f))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(-1.5f, 0, 0));

        }
        else
        {
            Left = true;
        }


        //for detecting the third upperTriangle 
        RaycastHit hitInfo3;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.right), out hitInfo3, (1.5f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(1.5f, 0, 0));
        }
        else
        {
            Right = true;
        }

        if (Downward == true && Left == true && Right == true && once == true)
        {
            ChancesManager.CancelChance = true;
            temp = Instantiate(Box, transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            GameOver.Level3++;
            // If both turn flags are true, player one gets the colour and points; if neither is,
            // the box keeps the prefab's material and no score is added, though Level3 has already
            // been incremented.
            if (ChancesManager.PlayerOneChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerOneBoxColour;
                ScoreManager.ScoreOfPlayer1 =ScoreManager.ScoreOfPlayer1 + 10;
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
