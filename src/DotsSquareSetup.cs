/*
 * Builds a grid of equal squares as children of this object. Start picks the size and camera zoom,
 * then SetDots gives each cell a lower-left dot, a detector and hidden bottom and left segments,
 * and adds the right and top edges on the last column and row. It counts the detectors into
 * GameOver.Level1boxes and shifts the board by its size.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DotsSquareSetup : MonoBehaviour
{
    int HorizontalSize;
    int VerticalSize;
    int HorizontalSpaces;
    int VerticalSpaces;
    /// <summary>
    /// Read once in Start; both 0 selects the default 5 by 2.
    /// </summary>
    public static int hori;
    public static int veri;

    // grid itmes
    public Camera cam;
    public GameObject Dots;
    public GameObject VerticalLines;
    public GameObject HorizontalLines;
    public GameObject SquareDetectors;
    public GameObject temp;
    // Start is called before the first frame update
    void Start()
    {
        HorizontalSize = hori;
        VerticalSize = veri;
        // Only these sizes set a zoom; other sizes keep the camera and are still built.
        if (HorizontalSize == 11 && VerticalSize == 5)
             cam.orthographicSize = 17f;
        else if (HorizontalSize == 9 && VerticalSize == 4)
             cam.orthographicSize = 14f;
        else if (HorizontalSize == 7 && VerticalSize == 3)
             cam.orthographicSize = 11f;
        else if (HorizontalSize == 5 && VerticalSize == 2)
             cam.orthographicSize = 8f;
        else if(HorizontalSize==0 && VerticalSize==0)
        {
            HorizontalSize = 5;
            VerticalSize = 2;
            cam.orthographicSize = 8f;
        }
        // for linnings
        HorizontalSpaces = 5;
        // Dots are 5 units apart both ways, so each square is 5 by 5 with its detector at the
        // centre.
        VerticalSpaces = 5;
       SetDots();
    }
    private void SetDots()
    {
        for (int y = 0; y < VerticalSize; y++)
        {
            for (int x = 0; x < HorizontalSize; x++)
            {
                Instantiate(Dots, new Vector3((HorizontalSpaces * (x)), (VerticalSpaces * (y)), 0), Quaternion.identity, transform);
                Instantiate(SquareDetectors, new Vector3(HorizontalSpaces * (x) + 2.5f, VerticalSpaces * (y) + 2.5f, 0), Quaternion.identity, transform);
                // One detector per cell, so a 5 by 2 board adds 10 and has 18 dots in all.
                GameOver.Level1boxes++;
                temp = Instantiate(HorizontalLines, new Vector3((HorizontalSpaces * (x))+(HorizontalSpaces*.5f), (VerticalSpaces * (y)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                // Segments start hidden, so the board opens with no lines drawn.
                temp.GetComponent<MeshRenderer>().enabled = false;
                temp = null;
                temp = Instantiate(VerticalLines, new Vector3((HorizontalSpaces * (x)), (VerticalSpaces * (y)) + (VerticalSpaces*.5f), 0), Quaternion.Euler(new Vector3(180, 0, 90)), transform);
                temp.GetComponent<MeshRenderer>().enabled = false;
                temp = null;
                // The last column closes the right edge of its cell.
                if (x == HorizontalSize - 1)
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x+1)), (VerticalSpaces * (y)), 0), Quaternion.identity, transform);
                    temp = Instantiate(VerticalLines, new Vector3((HorizontalSpaces * (x+1)), (VerticalSpaces * (y)) + (VerticalSpaces * .5f), 0), Quaternion.Euler(new Vector3(180, 0, 90)), transform);
                    temp.GetComponent<MeshRenderer>().enabled = false;
                    temp = null;
                }
                if (y == VerticalSize - 1)
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x)), (VerticalSpaces * (y+1)), 0), Quaternion.identity, transform);
                    temp = Instantiate(HorizontalLines, new Vector3((HorizontalSpaces * (x) + HorizontalSpaces * .5f), (VerticalSpaces * (y+1)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                    temp.GetComponent<MeshRenderer>().enabled = false;
                    temp = null;
                }
                // Only the top-right corner dot is left after the row and column edges.
                if (y == VerticalSize - 1 && x == HorizontalSize - 1)
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x+1)), (VerticalSpaces * (y+1)), 0), Quaternion.identity, transform);
                }
            }
        }

        // The reference position (-30, -14) is for 12 by 5; other sizes shift 2.5 per missing
        // column and per missing row, so the largest preset, 11 by 5, lands at (-27.5, -14).
        if ( HorizontalSize == 12 && VerticalSize == 5)
        {
            transform.position = new Vector3(-30, -14, 0);
            return;
        }
        int x1 = 12 - HorizontalSize;
        int y1 = 5 - VerticalSize;

       // For 5 by 2, 7 missing columns and 3 missing rows give (-12.5, -6.5).
       transform.position = new Vector3(-30 + x1 * 2.5f, -14+y1 * 2.5f, 0);
    }
}
