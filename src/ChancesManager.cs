/*
 * Holds whose turn it is in two static flags, writes it to the Turn label every frame, and swaps
 * the flags when ChangeChances is called, unless a one-shot cancel flag asks to keep the current
 * turn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChancesManager : MonoBehaviour
{
   /// <summary>
   /// As statics these are shared by all instances and keep their values across scene loads.
   /// </summary>
   public static bool PlayerOneChances = true;
   public static bool PlayerTwoChances = false;
    string words1 = SetObjects .PlayerOneName;
    string words2 = SetObjects.PlayerTwoName;
    string[]split2;
    string[] split1;
    /// <summary>
    /// When set, the next ChangeChances call clears it and leaves the turn as it is.
    /// </summary>
    public static bool CancelChance = false;
    public Text Turn;
    void Start()
    {
        if(SetObjects.PlayerOneName!=null&& SetObjects.PlayerOneName!="")
        {
            words1 = SetObjects.PlayerOneName;
            // Only the first piece is shown, so "ab.cd" splits on the period and displays as ab.
            split1 = words1.Split(new char[] { ' ', ',', '.', ':', '\t' });
        }
        if(SetObjects.PlayerTwoName != null && SetObjects.PlayerTwoName != "")
        {
            words2 = SetObjects.PlayerTwoName;
            split2 = words2.Split(new char[] { ' ', ',', '.', ':', '\t' });
        }
     }

    // Update is called once per frame
    void Update()
    {
        if(PlayerOneChances==true)
        {
            if (SetObjects.PlayerOneName != null && SetObjects.PlayerOneName != "")
            {
                // A first word of 10 or more characters is cut to 10 and followed by two dots, so
                // a first word of exactly 10 letters still gains "..".
                if (split1[0].Length < 10)
                {
                    Turn.text = split1[0] + "'s turn";
                }
                else
                {
                    Turn.text = split1[0].Substring(0,10) +".."+ "'s turn";
                }
                Debug.Log(split1[0]);
            }
            else
            {
                Turn.text = "Player  one's  Turn ";             
            } 
           
        }
        if(PlayerTwoChances==true)
        {
            if (SetObjects.PlayerTwoName != null && SetObjects.PlayerTwoName != "")
            {
                if (split2[0].Length < 10)
                {
                    Turn.text = split2[0] + "'s turn";
                }
                else
                {
                    Turn.text = split2[0].Substring(0, 10) + ".." + "'s turn";
                }
            }
            else
            {
                Turn.text = "Player  two's  Turn ";
            }
               
        }
    }
    public void ChangeChances()
    {
        if(CancelChance==true)
        {
            CancelChance = false;
            return;
        }
        // The else-if makes this a swap; with both flags false nothing changes.
        if (PlayerOneChances == true)
        {
            PlayerOneChances = false;
            PlayerTwoChances = true;
        }
        else if (PlayerTwoChances == true)
        {
            PlayerOneChances = true;
            PlayerTwoChances = false;
        }
    }


}
