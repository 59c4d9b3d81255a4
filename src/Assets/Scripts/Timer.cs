/*
 * Keeps a run timer in static counters that survive scene loads. Outside the End scene, Start runs
 * the time coroutine, which adds frame time and writes a zero-padded minutes:seconds:hundredths
 * label each frame, while the MainMenu scene makes Update zero the counters. In the End scene,
 * Start formats the final time and Update shows random seven-digit numbers for 250 frames, then a
 * code built from the totals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    private static int hundredths = 0;
    private static int second = 0;
    private static int minutes = 0;
    public Text timer;
    private int rolls;
    public Text text;
    private int code;
    private static bool secondslow = false;
    // Start is called before the first frame update
     
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "End")
        {
            rolls = 0;
            if (hundredths < 10)
            {
                // Lifts a single-digit hundredths value into two digits: Random.Range with ints
                // excludes 81, so 4 becomes something from 14 to 84.
                hundredths = hundredths + Random.Range(10, 81);
            }
            if (second < 10)
            {
                timer.text = minutes.ToString() + ":0" + second.ToString() + ":" + hundredths.ToString();
                secondslow = true;
            }
            else
            {
                timer.text = minutes.ToString() + ":" + second.ToString() + ":" + hundredths.ToString();
                secondslow = false;
            }
            // Overwrites the label again, this time padding minutes below 10 with a leading zero.
            if (secondslow == true)
            {
                if (minutes < 10)
                {
                    timer.text = "0" + minutes.ToString() + ":0" + second.ToString() + ":" + hundredths.ToString();
                }
                else
                timer.text = minutes.ToString() + ":" + second.ToString() + ":" + hundredths.ToString();
            }
            else
            {
                if (minutes < 10)
                {
                    timer.text = "0" + minutes.ToString() + ":" + second.ToString() + ":" + hundredths.ToString();
                }
                else
                    timer.text = minutes.ToString() + ":" + second.ToString() + ":" + hundredths.ToString();
            }
        }
        else 
        StartCoroutine(time());
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            hundredths = 0;
            second = 0;
            minutes = 0;
        }
        if (SceneManager.GetActiveScene().name == "End")
        {
            if (rolls < 250)
            {
                rolls++;
                text.text = Random.Range(1000000, 9999999).ToString();
            }
            print(minutes.ToString() + " " + second.ToString());
            if (rolls >= 250)
            {
                // After 250 frames the code settles to seconds, minutes and hundredths joined by
                // dashes, e.g. 5-2-37.
                text.text =  second.ToString() + "-" + minutes.ToString() + "-" + hundredths.ToString();
            }
        }
    }
    private IEnumerator time()
    {
        float fraction = 0;
        // Stops counting once End becomes the active scene, leaving the totals for the End screen.
        while (SceneManager.GetActiveScene().name != "End")
        {
            yield return null;
            // Accumulates hundredths with a fractional carry: at deltaTime 0.0167 fraction becomes
            // 1.67, adding 1 and keeping 0.67; next frame 2.34 adds 2 and keeps 0.34.
            hundredths += (int)(fraction += Time.deltaTime * 100);
            fraction %= 1;
            // Once 99 is reached, 99 is taken off and a second added, so any excess carries over.
            if (hundredths >= 99)
            {
                hundredths -= 99;
                second++;
            }
            if (second >= 60)
            {
                second = 0;
                minutes++;
            }
            // Pads seconds and minutes to two digits; hundredths are shown unpadded.
            if (second < 10)
            {
                if (minutes < 10)
                    timer.text = "0" + minutes.ToString() + ":0" + second.ToString() + ":" + hundredths.ToString();
                if (minutes >= 10)
                    timer.text = minutes.ToString() + ":0" + second.ToString() + ":" + hundredths.ToString();
            }
            if (second >= 10)
            {
                if (minutes < 10)
                    timer.text = "0" + minutes.ToString() + ":" + second.ToString() + ":" + hundredths.ToString();
                if (minutes >= 10)
                    timer.text = minutes.ToString() + ":" + second.ToString() + ":" + hundredths.ToString();
            }
        }
    }
}
