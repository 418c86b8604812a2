/*
 * Places one coloured box once four rays from this object's centre (up, down, left and right) have
 * each missed everything at least once, then scores 10 for the player whose turn flag is set.
 * Update sets a latching flag per direction, and since the flags are never reset, the misses may
 * come in different frames. The once flag limits this to a single box per instance.
 */
using UnityEngine;
using System;

public class MakeRectangle : MonoBehaviour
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
        // For detecting the Rectangle

        RaycastHit hitInfo;
        // Vertical rays reach 2.25 units and the side rays 4.25, so the checked area is wider than
        // it is tall.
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
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.left), out hitInfo2, 4.25f))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(-4.25f, 0, 0));

        }
        else
        {
            Left = true;
        }


        RaycastHit hitInfo3;
        if (Physics.Raycast((transform.position), transform.TransformDirection(Vector3.right), out hitInfo3, (4.25f)))
        {
            Debug.DrawLine(transform.position, transform.position + new Vector3(4.25f, 0, 0));
        }
        else
        {
            Right = true;
        }

        // Once is cleared after the first success, so later frames skip this block even though all
        // four flags stay true. If neither turn flag is set, the box keeps the prefab's material
        // and no score changes, but Level2 still rises.
        if (Upward == true && Downward == true && Left == true && Right == true && once == true)
        {
            ChancesManager.CancelChance = true;
            temp = Instantiate(Box, transform.position, Quaternion.identity);
            GameOver.Level2++;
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
