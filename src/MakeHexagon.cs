/*
 * Places one coloured box at this object's position once the space around it has been found empty
 * in six directions, then scores it for the player whose turn flag is set. Each frame Update casts
 * six rays and sets a matching flag whenever a ray hits nothing. The flags are never cleared, so
 * each direction only needs to have missed once, in any frame. After the box is placed, once
 * blocks any repeat from this instance.
 */
using UnityEngine;
using System;

public class MakeHexagon : MonoBehaviour
{
    public GameObject Box;
    GameObject temp;
    private Boolean UpwardLeft;
    private Boolean UpwardRight;
    private Boolean Upward;
    private Boolean Downward;
    private Boolean DownwardLeft;
    private Boolean DownwardRight;
    private Boolean once = true;
    void Update()
    {
        // For detecting the Hexagon
        RaycastHit hitInfo;
        // TransformDirection turns the ray with this object's rotation, while the debug line uses
        // fixed world offsets and is drawn only when the ray hits.
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.up), out hitInfo, (3)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(0, 3, 0));
        }
        else
        {
            Upward = true;
        }

        RaycastHit hitInfo1;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.down), out hitInfo1, (3)))
        {
            Debug.DrawLine(transform.position + new Vector3(0, 2, 0), transform.position + new Vector3(0, -3, 0));
        }
        else
        {
            Downward = true;
        }

        RaycastHit hitInfo2;
        // The side rays start 1.5 units above or below the centre and reach 5 units, against 3 for
        // the vertical rays.
        if (Physics.Raycast((transform.position + new Vector3(0, 1.5f, 0)), transform.TransformDirection(Vector3.left), out hitInfo2, 5))
        {
            Debug.DrawLine(transform.position + new Vector3(0, 1, 0), transform.position + new Vector3(-5.5f, 1.5f, 0));

        }
        else
        {
            UpwardLeft = true;
        }

        RaycastHit hitInfo3;
        if (Physics.Raycast((transform.position + new Vector3(0, 1.5f, 0)), transform.TransformDirection(Vector3.right), out hitInfo3, 5))
        {
            Debug.DrawLine(transform.position + new Vector3(0, 1, 0), transform.position + new Vector3(5.5f, 1.5f, 0));

        }
        else
        {
            UpwardRight = true;
        }


        RaycastHit hitInfo4;
        if (Physics.Raycast((transform.position + new Vector3(0, -1.5f, 0)), transform.TransformDirection(Vector3.left), out hitInfo4, 5))
        {
            Debug.DrawLine(transform.position + new Vector3(0, -1, 0), transform.position + new Vector3(-5.5f, -1, 0));
        }
        else
        {
            DownwardLeft = true;
        }


        RaycastHit hitInfo5;
        if (Physics.Raycast((transform.position + new Vector3(0, -1.5f, 0)), transform.TransformDirection(Vector3.right), out hitInfo5, 5))
        {
            Debug.DrawLine(transform.position + new Vector3(0, -1, 0), transform.position + new Vector3(5.5f, -1.5f, 0));
        }
        else
        {
            DownwardRight = true;
        }

        if (Upward == true && Downward == true && UpwardLeft == true && UpwardRight == true && DownwardLeft == true && DownwardRight == true && once == true)
        {
            ChancesManager.CancelChance = true;
            temp = Instantiate(Box, transform.position, Quaternion.Euler(new Vector3(0, 180, 90)));
            GameOver.Level4++;
            Debug.Log(GameOver.Level4);
            // Player one is tested first, so if both turn flags are true player one gets the
            // colour and 5 points; if neither is, the box keeps the prefab's material and nobody
            // scores, though Level4 has already been counted.
            if (ChancesManager.PlayerOneChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerOneBoxColour;
                ScoreManager.ScoreOfPlayer1 =  ScoreManager.ScoreOfPlayer1 + 5;
            }
            else if (ChancesManager.PlayerTwoChances == true)
            {
                temp.GetComponent<MeshRenderer>().material = SetObjects.playerTwoBoxColour;
                ScoreManager.ScoreOfPlayer2 = ScoreManager.ScoreOfPlayer2 + 5;
            }
            once = false;
        }
    }
}
