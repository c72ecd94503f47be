/*
 * Shows a countdown to local midnight that is read from the clock on each enable and ticked down
 * once a second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _Timer : MonoBehaviour
{
    int hours, minutes, seconds;
    public Text timerText;
    void OnEnable()
    {
        //Initialize Three Variable
        int timeLeft = 24 * 60 * 60 - (int)DateTime.Now.TimeOfDay.TotalSeconds;
        // The time left until midnight: at 13:45:30, hours is 10, minutes is 14 and seconds is 30.
        hours = timeLeft / 3600;
        minutes = timeLeft / 60 % 60;
        seconds = timeLeft % 60;
        // Cancelling first keeps a repeated enable from stacking a second repeating tick.
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 1, 1);
    }

    void UpdateTimer()
    {
        // Borrowing example: 10 : 00 : 00 becomes 9 : 59 : 59.
        if (seconds == 0)
        {
            minutes--;
            seconds = 59;
            if (minutes == -1)
            {
                minutes = 59;
                hours--; 
            }
        }
        else
        {
            seconds--;
        }

        // Hours are unpadded and minutes and seconds have two digits, as in 10 : 14 : 29.
        timerText.text = hours + " : " + minutes.ToString("00") + " : " + seconds.ToString("00");
    }
}
