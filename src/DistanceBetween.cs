/*
 * Once all three objects are set, logs the average of their positions once, then clears all three
 * so nothing more is logged until they are set again.
 */
using UnityEngine;

public class DistanceBetween : MonoBehaviour
{
    
    public GameObject origin;
    public GameObject midddle;
    public GameObject Destination;

    // Update is called once per frame
    void Update()
    {
        if (origin!=null && Destination!=null &&midddle!=null)
        {
            Debug.Log((origin.transform.position + Destination.transform.position + midddle.transform.position)/3);
            origin = null;
            Destination = null;
            midddle = null;
        }
       
    }




}
