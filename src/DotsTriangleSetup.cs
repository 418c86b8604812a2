/*
 * Builds a triangular lattice of dots when the scene starts. Start reads the grid size from the
 * static hori and veri and frames the camera for three known sizes. SetDots then creates dots,
 * hidden edge lines and triangle detectors as children of this object, and finally moves this
 * object to place the grid. Rows are 5 units apart and every other row is shifted right by 2.5, so
 * neighbouring rows form triangles. Each detector placed adds one to GameOver.Level3boxes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DotsTriangleSetup : MonoBehaviour
{
    /// <summary>
    /// Number of column steps per row; each row gets one more dot than this, because the last
    /// column also places the dot to its right.
    /// </summary>
    int HorizontalSize;
    int VerticalSize;
    /// <summary>
    /// Spacing in world units between columns and rows; the fixed 2.5 offsets in SetDots are half
    /// of it.
    /// </summary>
    int HorizontalSpaces;
    int VerticalSpaces;
    /// <summary>
    /// Public and static, so any script can assign the requested size before Start reads it; 0 by 0
    /// falls back to 11 by 5.
    /// </summary>
    public static int hori;
    public static int veri;

    public Camera cam;
    public GameObject HorizontalLines;
    public GameObject LeftTiltedLine;
    public GameObject RightTiltedLine;
    public GameObject Dots;
    /// <summary>
    /// Holds each new line only long enough to disable its MeshRenderer, then is cleared to null.
    /// </summary>
    public GameObject temp;
    public GameObject StraightTriangleDetector;
    public GameObject RotatedTriangleDetector;

    void Start()
    {
        HorizontalSize = hori;
        VerticalSize = veri;

        // Only the 11x5, 8x4 and 4x3 grids get a camera size and shift; any other nonzero size
        // keeps the camera as the scene set it.
        if (HorizontalSize == 11 && VerticalSize == 5)
        {
            cam.orthographicSize=17f;
            cam.transform.position = cam.transform.position + new Vector3(-1.25f, 0f, 0f);
        }
        else if(HorizontalSize == 8 && VerticalSize == 4)
        {
            cam.orthographicSize = 13.5f;
            cam.transform.position = cam.transform.position + new Vector3(-1.25f, 0f, 0f);
        }
        else if (HorizontalSize == 4 && VerticalSize == 3)
        {
            cam.orthographicSize = 8;
            cam.transform.position = cam.transform.position + new Vector3(-1.5f, -0.5f, 0f);
        }
        else if (HorizontalSize == 0 && VerticalSize == 0)
        {
            // With no size set, the grid defaults to 11 by 5 and the camera is resized but not
            // moved.
            HorizontalSize = 11; VerticalSize = 5;
            cam.orthographicSize = 17.5f;
        }
        // Must be set before SetDots, which multiplies every position by these spacings.
        HorizontalSpaces = 5; VerticalSpaces = 5;

        SetDots();
    }

    /// <summary>
    /// Walks rows bottom to top and columns left to right, using check to tell even rows (dots at x
    /// = 5j) from odd rows (x = 5j + 2.5). Triangles are built only upward, so the top row gets
    /// only dots and horizontal lines.
    /// </summary>
    void SetDots()
    {
        bool check = true; int i, j;
        for (i = 0; i < VerticalSize; i++)
        {
            for (j = 0; j < HorizontalSize; j++)
            {
                if (check == true)
                {
                    Instantiate(Dots, new Vector3(HorizontalSpaces * j, VerticalSpaces * i, 0), Quaternion.identity, this.transform);
                    temp = Instantiate(HorizontalLines, new Vector3(HorizontalSpaces * j + 2.5f, VerticalSpaces * i, 0), Quaternion.Euler(new Vector3(180, 0, 0)), this.transform);
                    temp.GetComponent<MeshRenderer>().enabled = false; temp = null;

                    // Even row: the straight detector sits 1.75 above the gap between dots j and
                    // j+1, and the rotated one sits 3.25 above dot j, midway between two dots of
                    // the shifted row above.
                    if (i != VerticalSize - 1)
                    {
                        Instantiate(StraightTriangleDetector, new Vector3(HorizontalSpaces * j+2.5f,VerticalSpaces*i+1.75f,0),Quaternion.identity,this.transform);

                        GameOver.Level3boxes++;
                        // Column 0 gets no rotated detector or left line, because the row above
                        // has no dot left of x = 0.
                        if (j != 0)
                        {
                            Instantiate(RotatedTriangleDetector, new Vector3(HorizontalSpaces * j, VerticalSpaces * i + 3.25f, 0), Quaternion.identity, this.transform);
                            GameOver.Level3boxes++;
                            temp = Instantiate(LeftTiltedLine, new Vector3(HorizontalSpaces * j - 1.25f, VerticalSpaces * i + 2.5f, 0), Quaternion.Euler(new Vector3(180, 0, 62.5f)), this.transform);
                            temp.GetComponent<MeshRenderer>().enabled = false; temp = null;
                        }

                        temp = Instantiate(RightTiltedLine, new Vector3(HorizontalSpaces * j + 1.25f, VerticalSpaces * i + 2.5f, 0), Quaternion.Euler(new Vector3(180, 0, -62.5f)), this.transform);
                        temp.GetComponent<MeshRenderer>().enabled = false; temp = null;
                    }
                    // The last column adds the closing dot at x = 5H, plus the rotated detector
                    // and both tilted lines above it.
                    if (j == HorizontalSize - 1)
                    {
                        Instantiate(Dots, new Vector3(HorizontalSpaces * (j + 1), VerticalSpaces * i, 0), Quaternion.identity, this.transform);

                        if (i != VerticalSize - 1)
                        {
                            Instantiate(RotatedTriangleDetector, new Vector3(HorizontalSpaces * (j + 1), VerticalSpaces * i + 3.25f, 0), Quaternion.identity, this.transform);
                            GameOver.Level3boxes++;
                            temp = Instantiate(LeftTiltedLine, new Vector3(HorizontalSpaces * (j + 1) - 1.25f, VerticalSpaces * i + 2.5f,0), Quaternion.Euler(new Vector3(180, 0, 62.5f)), this.transform);
                            temp.GetComponent<MeshRenderer>().enabled = false; temp = null;

                            temp = Instantiate(RightTiltedLine, new Vector3(HorizontalSpaces * (j + 1) + 1.25f,VerticalSpaces * i + 2.5f,0), Quaternion.Euler(new Vector3(180, 0, -62.5f)), this.transform);
                            temp.GetComponent<MeshRenderer>().enabled = false; temp = null;
                        }
                    }
                }
                else
                {
                    // Odd row: everything shifts right by 2.5 and each column adds one rotated and
                    // one straight detector. Both row types therefore add 2H detectors, so H=4,
                    // V=3 adds 2*4*(3-1) = 16 to Level3boxes.
                    Instantiate(Dots, new Vector3(HorizontalSpaces * j + 2.5f, VerticalSpaces * i, 0), Quaternion.identity, this.transform);
                    temp = Instantiate(HorizontalLines, new Vector3(HorizontalSpaces * j + 5, VerticalSpaces * i, 0), Quaternion.Euler(new Vector3(180, 0, 0)), this.transform);
                    temp.GetComponent<MeshRenderer>().enabled = false; temp = null;

                    if (i != VerticalSize - 1)
                    {
                        Instantiate(RotatedTriangleDetector, new Vector3(HorizontalSpaces * j+2.5f, VerticalSpaces * i + 3.25f, 0), Quaternion.identity, this.transform);
                        GameOver.Level3boxes++;
                        Instantiate(StraightTriangleDetector, new Vector3(HorizontalSpaces * j+5, VerticalSpaces * i + 1.75f, 0), Quaternion.identity, this.transform);
                        GameOver.Level3boxes++;
                        temp = Instantiate(LeftTiltedLine, new Vector3(HorizontalSpaces * j - 1.25f + 2.5f, VerticalSpaces * i + 2.5f, 0), Quaternion.Euler(new Vector3(180, 0, 62.5f)), this.transform);
                        temp.GetComponent<MeshRenderer>().enabled = false; temp = null;
                        temp = Instantiate(LeftTiltedLine, new Vector3(HorizontalSpaces * j + 1.25f + 2.5f, VerticalSpaces * i + 2.5f, 0), Quaternion.Euler(new Vector3(180, 0, -62.5f)), this.transform);
                        temp.GetComponent<MeshRenderer>().enabled = false; temp = null;
                    }

                    if (j == HorizontalSize - 1)
                    {
                        // Only the closing dot and one tilted line are added here, because the
                        // straight detector at 5j+5 already fills the last gap.
                        Instantiate(Dots, new Vector3(HorizontalSpaces * (j + 1) + 2.5f, VerticalSpaces * i, 0), Quaternion.identity, this.transform);
                        if (i != VerticalSize - 1)
                        {
                            temp = Instantiate(LeftTiltedLine, new Vector3(HorizontalSpaces * (j+1) - 1.25f + 2.5f, VerticalSpaces * i + 2.5f, 0), Quaternion.Euler(new Vector3(180, 0, 62.5f)), this.transform);
                            temp.GetComponent<MeshRenderer>().enabled = false; temp = null;
                        }
                    }
                }
            }
            // Flip parity so the next row is offset the other way.
            check = !check;
        }

        // An 11 by 6 grid uses a fixed position. Other sizes start from (-30, -14) and shift 2.5
        // per column or row below 11 by 6, so 4 by 3 gives (-12.5, -6.5).
        if(HorizontalSize==11 && VerticalSize == 6)
        {
            this.transform.position = new Vector3(-30.5f, -13f, 0f);
            return;
        }

        int x = 11 - HorizontalSize; int y = 6 - VerticalSize;
        this.transform.position = new Vector3(-30f+ x * 2.5f, -14f + y * 2.5f, 0f);
    }
}
