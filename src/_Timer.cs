using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down to midnight, ticking once a second from the time read on enable.
/// </summary>
public class _Timer : MonoBehaviour
{
    int hours, mints, seconds;
    public Text timerText;
    void OnEnable()
    {
        //Initialize Three Variable
        int currentTime = (int)DateTime.Now.TimeOfDay.TotalMinutes;
        // At 13:45:30, hours is 13, mints is 45 and seconds is 30. The display is then 24 - 13 and
        // 60 - 45, giving 11 : 15.
        hours = currentTime / 60;
        mints = currentTime % 60;
        seconds = DateTime.Now.TimeOfDay.Seconds;
        InvokeRepeating("UpdateTimer", 1, 1);
    }

    void UpdateTimer()
    {
        if (seconds == 1)
        {
            mints++;
            seconds = 59;
            if (mints == 1)
            {
                hours++; 
            }
        }
        else
        {
            seconds--;
        }

        if (seconds < 10)
        {
            timerText.text = (24 - hours) + " : " + (60 - mints) +" : 0"+ seconds;
        }
        else if((60 -mints) < 10)
        {
            timerText.text = (24 - hours) + " : 0" + (60 - mints) + " : " + seconds;
        }
        else
        {
            timerText.text = (24 - hours) + " : " + (60 - mints) + " : " + seconds;
        }
    }
}
