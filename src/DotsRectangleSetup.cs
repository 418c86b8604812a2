/*
 * Builds a board of alternating rectangles and squares as children of this object. Start picks the
 * size and camera zoom, then SetDots walks the x steps in pairs, placing a wide rectangle and a
 * narrow square per pair with their dots, hidden edge segments and detectors. It counts the
 * detectors into GameOver.Level2boxes and shifts the board by its size.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DotsRectangleSetup : MonoBehaviour
{
    int HorizontalSize;
    int VerticalSize;
    int HorizontalSpaces;
    int VerticalSpaces;
    /// <summary>
    /// Read once in Start; both 0 selects the default 4 by 3.
    /// </summary>
    public static int hori;
    public static int veri;
    public Camera cam;

    // grid itmes
    public GameObject Dots;
    public GameObject VerticalLines;
    public GameObject HorizontalLines;
    public GameObject HorizontalLines1;
    public GameObject SquareDetectors;
    public GameObject RectangleDetector;
    public GameObject temp;
    void Start()
    {
        HorizontalSize = hori;
        VerticalSize =veri;
        // Only these sizes set a zoom; other sizes keep the camera and are still built.
        if (HorizontalSize == 8 && VerticalSize == 5)
            cam.orthographicSize = 17f;
        else if (HorizontalSize == 6 && VerticalSize == 4)
            cam.orthographicSize = 13.5f;
        else if (HorizontalSize == 4 && VerticalSize == 3)
            cam.orthographicSize = 10.5f;
        else if (HorizontalSize == 0 && VerticalSize == 0)
        {
            HorizontalSize = 4;
            VerticalSize = 3;
            cam.orthographicSize = 10.5f;
        }

        // for linings
        HorizontalSpaces = 7;
        // Each x step is 7 units and each row 5, so a pair of x steps spans 14.
        VerticalSpaces = 5;
       SetDots();
    }
   
    private void SetDots()
    {
        for (int y = 0; y < VerticalSize; y++)
        {
            // HorizontalSize is expected to be even, as in every preset: the x++ below makes each
            // pass handle two steps, and the right-edge check is only reached on the second one.
            for (int x = 0; x < HorizontalSize; x++)
            {
                Instantiate(Dots, new Vector3((HorizontalSpaces * (x)), (VerticalSpaces * (y)), 0), Quaternion.identity, transform);
                // With x = 0 the rectangle runs from the dot at 0 to the dot at 9, so its detector
                // sits at 4.5; the square after it spans 9 to 14 and is centred at 11.5.
                Instantiate(RectangleDetector, new Vector3(HorizontalSpaces * (x) + 4.5f, VerticalSpaces * (y) + 2.5f, 0), Quaternion.identity, transform);
                // Two detectors are counted per pass, so a 4 by 3 board adds 12.
                GameOver.Level2boxes++;
                

                temp = Instantiate(HorizontalLines1, new Vector3((HorizontalSpaces * (x)) + 4.5f, (VerticalSpaces * (y)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                // Segments start hidden, so the board opens with no lines drawn.
                temp.GetComponent<MeshRenderer>().enabled = false;
                temp = null;
                temp = Instantiate(VerticalLines, new Vector3((HorizontalSpaces * (x)), (VerticalSpaces * (y)) + (VerticalSpaces*.5f), 0), Quaternion.Euler(new Vector3(180, 0, 90)), transform);
                 temp.GetComponent<MeshRenderer>().enabled = false;
                temp = null;
               

                // The top row also gets the dot and edge above it.
                if ( y == VerticalSize - 1 )
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x) ), (VerticalSpaces * (y+1)), 0), Quaternion.identity, transform);
                    temp = Instantiate(HorizontalLines1, new Vector3((HorizontalSpaces * (x)) + 4.5f, (VerticalSpaces * (y+1)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                     temp.GetComponent<MeshRenderer>().enabled = false;
                    temp = null;
                }
                x++;
                
                // The +2 widens the rectangle to 9 units and leaves the square 5 wide.
                Instantiate(Dots, new Vector3(HorizontalSpaces * (x)+2, (VerticalSpaces * (y)), 0), Quaternion.identity, transform);
                Instantiate(SquareDetectors, new Vector3(HorizontalSpaces * (x) +2+ 2.5f, VerticalSpaces * (y) + 2.5f, 0), Quaternion.identity, transform);
                GameOver.Level2boxes++;
                temp = Instantiate(HorizontalLines, new Vector3((HorizontalSpaces * ( x)) + 4.5f, (VerticalSpaces * (y)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                 temp.GetComponent<MeshRenderer>().enabled = false;
                temp = null;

                temp = Instantiate(VerticalLines, new Vector3((HorizontalSpaces * ( x))+2, (VerticalSpaces * (y)) + (VerticalSpaces * .5f), 0), Quaternion.Euler(new Vector3(180, 0, 90)), transform);
                 temp.GetComponent<MeshRenderer>().enabled = false;
                temp = null;


                // Closes the right edge with a dot and a vertical segment at the next whole x
                // step.
                if ( x == HorizontalSize - 1 )
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * ( x+1)), (VerticalSpaces * (y)), 0), Quaternion.identity, transform);
                    temp = Instantiate(VerticalLines, new Vector3((HorizontalSpaces * (x+1) ), (VerticalSpaces * (y)) + (VerticalSpaces * .5f), 0), Quaternion.Euler(new Vector3(180, 0, 90)), transform);
                    temp.GetComponent<MeshRenderer>().enabled = false;
                    temp = null;
                }
                if (y == VerticalSize - 1)
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x)+2), (VerticalSpaces * (y+1)), 0), Quaternion.identity, transform);
                    temp = Instantiate(HorizontalLines, new Vector3((HorizontalSpaces * x) + 4.5f, (VerticalSpaces * (y+1)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                     temp.GetComponent<MeshRenderer>().enabled = false;
                    temp = null;
                }
                // Adds the top-right corner dot at the next whole x step.
                if (y == VerticalSize - 1 && x == HorizontalSize - 1)
                {
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x) + 2), (VerticalSpaces * (y + 1)), 0), Quaternion.identity, transform);
                    Instantiate(Dots, new Vector3((HorizontalSpaces * (x + 1)), (VerticalSpaces * (y + 1)), 0), Quaternion.identity, transform);
                }

            }
        }

        // The 8 by 5 board is placed at (-28, -14); smaller boards shift 3.5 per missing x step
        // and 2.5 per missing row.
        if (HorizontalSize == 8 && VerticalSize == 5)
        {
            transform.position = new Vector3(-28, -14, 0);
            return;
        }
        int x1 = 8 - HorizontalSize;
        int y1 = 5 - VerticalSize;

       // For 4 by 3, 4 missing steps and 2 missing rows give (-14, -9).
       transform.position = new Vector3(-28 + x1 * 3.5f, -14+y1 * 2.5f, 0);
    }
}
