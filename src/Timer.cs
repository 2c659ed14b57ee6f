/*
 * Counts elapsed time each frame and writes it to a UI Text as minutes and whole seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    private float secondsCount;
    private int minuteCount;
    private int hourCount;

    public Text timerText;

    void Update()
    {
        UpdateTimerUI();
    }

    public void UpdateTimerUI()
    {
        secondsCount += Time.deltaTime;

        if(secondsCount >= 60f)
        {
            // Seconds reset to 0 rather than having 60 subtracted, so the overshoot past 60 is
            // dropped.
            minuteCount++; secondsCount = 0f;
        }
        else if(minuteCount >= 60)
        {
           hourCount++; minuteCount = 0;
        }

        timerText.text = minuteCount + "m:" + (int)secondsCount + "s";

       }

    void Start()
    {
    }
}
