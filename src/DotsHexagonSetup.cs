/*
 * Builds a hexagonal dots board as children of this object. Start picks the grid size and camera
 * zoom, then SetDots lays out columns of dots, hidden line segments and hexagon detectors in a
 * repeating four-column pattern. It counts the detectors into GameOver.Level4boxes and shifts the
 * board by its size.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class DotsHexagonSetup : MonoBehaviour
{
    int HorizontalSize;
    int VerticalSize;
    int HorizontalSpaces;
    int VerticalSpaces;
    /// <summary>
    /// Place of the current column in the four-column pattern; it advances once per column and
    /// wraps from 3 to 0.
    /// </summary>
    int counter=0;

    /// <summary>
    /// Read once in Start; both 0 selects the default 4 by 10.
    /// </summary>
    public static int hori;
    public static int veri;

    // grid itmes
    public Camera cam;
    public GameObject HorizontalLines;
    public GameObject LeftTiltedLine;
    public GameObject RightTiltedLine;
    public GameObject Dots;
    public GameObject temp;
    public GameObject HexagonDetector;
    public GameObject RotatedTriangleDetector;
    void Start()
    {
        HorizontalSize = hori;
        VerticalSize = veri;
        // Only these sizes set a zoom; any other size keeps the camera and is still built.
        if (HorizontalSize == 3 && VerticalSize == 6)
        {
            cam.orthographicSize = 10.5f;
            cam.transform.position = cam.transform.position - new Vector3(1.25f, .75f, 0);
        }
        else if (HorizontalSize == 4 && VerticalSize == 10)
        {
            cam.orthographicSize = 14f;
            cam.transform.position = cam.transform.position - new Vector3(1.25f, .75f, 0);
        }
        else if (HorizontalSize == 5 && VerticalSize == 14)
        {
            cam.orthographicSize = 19.5f;
        } else if (HorizontalSize == 0 && VerticalSize == 0)
        {
            // Builds the same grid as an explicit 4 by 10, but without the camera shift.
            HorizontalSize = 4;
            VerticalSize = 10;
            cam.orthographicSize = 14f;
        }

        // for linings
        HorizontalSpaces = 7;
        // The outer y index steps world x by 5 per column; the inner x index steps world y by 7
        // per row.
        VerticalSpaces = 5;
     SetDots();
    }
    private void SetDots()
    {
        // Zeroed first so the count covers only the detectors made by this call.
        GameOver.Level4boxes = 0;
        for (int y = 0; y < VerticalSize; y++)
        {
            for (int x = 0; x < HorizontalSize; x++)
            {
                // Counter 1 and 2 columns put dots on whole rows (world y = 7x); counter 0 and 3
                // columns sit half a row up.
                if (counter == 1 || counter == 2)
                {

                    // Counter-2 detectors skip the top two rows, so a 4 by 10 grid gets 2 each in
                    // columns 2 and 6.
                    if (counter == 2 && y!=VerticalSize-2 && x!=HorizontalSize-1 && x!=HorizontalSize-2)
                    {
                        Instantiate(HexagonDetector, new Vector3(VerticalSpaces * (y) + 7.5f, HorizontalSpaces * (x) + HorizontalSpaces, 0), Quaternion.identity, transform);
                        GameOver.Level4boxes++;
                    }

                    // The last column leaves out its first and last dot.
                    if (y != VerticalSize - 1 || x != HorizontalSize - 1)
                    {
                        if (y != VerticalSize - 1 || x != 0)
                        {
                            Instantiate(Dots, new Vector3((VerticalSpaces * (y)), (HorizontalSpaces * (x)), 0), Quaternion.identity, transform);
                        }
                    }
                    
                    // Each dot gets two tilted segments half a column over, a quarter row above at
                    // -40 degrees and a quarter row below at +40; the top row skips the upper one
                    // and row 0 the lower one.
                    if(counter==2)
                    {
                        if (x != HorizontalSize - 1 )
                        {
                           temp= Instantiate(RightTiltedLine, new Vector3(VerticalSpaces * (y) + VerticalSpaces * .5f, HorizontalSpaces * (x) + HorizontalSpaces * .25f, 0), Quaternion.Euler(new Vector3(180, 0, -40)), transform);
                            // Created with the renderer off, so the segment stays hidden until
                            // something enables it.
                            temp.GetComponent<MeshRenderer>().enabled = false;
                            temp = null;
                        }
                        if (x != 0)
                        {
                           temp= Instantiate(LeftTiltedLine, new Vector3(VerticalSpaces * (y) + VerticalSpaces * .5f, HorizontalSpaces * (x) -HorizontalSpaces * .25f, 0), Quaternion.Euler(new Vector3(180, 0, 40)), transform);
                            temp.GetComponent<MeshRenderer>().enabled = false;
                            temp = null;
                        }
                       
                    }
                    if (counter == 1)
                    {
                        // Horizontal segments bridge to the next column, so the last column gets
                        // none.
                        if(y != VerticalSize - 1)
                        {
                            temp= Instantiate(HorizontalLines, new Vector3((VerticalSpaces * (y)) + (VerticalSpaces * .5f), (HorizontalSpaces * (x)), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                            temp.GetComponent<MeshRenderer>().enabled = false;
                            temp = null;
                        }
    
                    }


                }



                if (counter == 0 || counter == 3)
                {
                    // Half-row columns have one dot fewer than there are rows, with none above the
                    // top row.
                    if (x != HorizontalSize - 1)
                    {
                        Instantiate(Dots, new Vector3((VerticalSpaces * (y)), (HorizontalSpaces * (x)) + (HorizontalSpaces * .5f), 0), Quaternion.identity, transform);

                        // A 4 by 10 grid gets 3 detectors here in each of columns 0 and 4, which
                        // together with the counter-2 ones makes Level4boxes 10.
                        if (counter == 0 && y != VerticalSize - 2) {
                            
                            Instantiate(HexagonDetector, new Vector3(VerticalSpaces * (y) + 7.5f, HorizontalSpaces * (x) + HorizontalSpaces * .5f, 0), Quaternion.identity, transform);
                            GameOver.Level4boxes++;
                        }
                        if (counter==0)
                        {
                            if (y != VerticalSize - 2 || x != HorizontalSize-2)
                            {
                                temp= Instantiate(RightTiltedLine, new Vector3((VerticalSpaces * (y)) + (VerticalSpaces * .5f), (HorizontalSpaces * (x)) + (HorizontalSpaces * .75f), 0), Quaternion.Euler(new Vector3(180, 0, -40)), transform);
                                temp.GetComponent<MeshRenderer>().enabled = false;
                                temp = null;
                            }
                            if (y != VerticalSize - 2 || x != 0)
                            {
                                temp=Instantiate(LeftTiltedLine, new Vector3((VerticalSpaces * (y)) + (VerticalSpaces * .5f), (HorizontalSpaces * (x)) + (HorizontalSpaces * .25f), 0), Quaternion.Euler(new Vector3(180, 0, 40)), transform);
                                temp.GetComponent<MeshRenderer>().enabled = false;
                                temp = null;
                            }
                        }
                    }
                    if (counter==3)
                    {
                        if (x != HorizontalSize - 1)
                        {
                           temp= Instantiate(HorizontalLines, new Vector3((VerticalSpaces * (y)) + (VerticalSpaces * .5f), (HorizontalSpaces * (x)) + (HorizontalSpaces * .5f), 0), Quaternion.Euler(new Vector3(180, 0, 0)), transform);
                            temp.GetComponent<MeshRenderer>().enabled = false;
                            temp = null;
                        }
                    }
                    }
                }
            
            counter++;
            // With 6, 10 or 14 columns the pattern ends on a counter-0 column and then a counter-1
            // column, so the VerticalSize - 2 and VerticalSize - 1 checks fall on those kinds.
            if (counter == 4)
            {
                counter = 0;
            }
           
        }
        // The 5 by 14 board is placed at (-32, -16); smaller boards shift 2.25 per missing column
        // and 3.5 per missing row.
        if ( HorizontalSize == 5 && VerticalSize == 14)
        {
            Debug.Log(GameOver.Level4boxes);
            transform.position = new Vector3(-32, -16, 0);
            return;
        }
            int x1 = 5 - HorizontalSize;
            int y1 = 14 - VerticalSize;
        
              // For 4 by 10, 4 missing columns and 1 missing row give (-23, -12.5).
              transform.position = new Vector3(-32 + y1*2.25f, -16 + x1*3.5f, 0);

    }
}
