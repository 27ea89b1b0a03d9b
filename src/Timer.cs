/*
 * Gates the next level behind a countdown whose end time is stored in PlayerPrefs in whole
 * seconds. Start compares that time with now. If it has passed, Start clears it and raises
 * LevelsOpen; otherwise it shows the remaining time and a video button. The SetTimerText coroutine
 * then lowers the shared seconds field once per real-time second and reloads scene 1 at zero.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public Text textTimer;
    public Text textTimerTitle;
    public GameObject playVideo;
    public GameObject loadingPanel;
    public GameObject errorPanel;

    /// <summary>
    /// Remaining seconds until the stored end time, set by Start and counted down by SetTimerText.
    /// </summary>
    private long seconds;

    void Start()
    {
        string lastPlayTimestampString = PlayerPrefs.GetString("last_play_timestamp", string.Empty);
        // An empty stored string means no countdown is pending, and is marked as -1.
        long lastPlayTimestamp = lastPlayTimestampString != string.Empty ? Convert.ToInt64(lastPlayTimestampString) : -1;

        int NumberOpenedLevel = PlayerPrefs.GetInt("LevelsOpen", 1);

        // Both values are whole seconds counted from DateTime tick zero, so an end time stored 90
        // seconds ahead gives 90.
        seconds = lastPlayTimestamp - (DateTime.Now.Ticks / TimeSpan.TicksPerSecond);

        // Only levels from 20 up to one below Manager.NUM_LEVELS are gated, and only while an end
        // time is stored.
        if (NumberOpenedLevel >= 20 && NumberOpenedLevel < Manager.NUM_LEVELS && lastPlayTimestamp != -1)
        {
            if (seconds <= 0)
            {
                PlayerPrefs.SetString("last_play_timestamp", string.Empty);
                PlayerPrefs.SetInt("LevelsOpen", NumberOpenedLevel + 1);

                textTimer.enabled = false;
                textTimerTitle.enabled = false;
                playVideo.SetActive(false);
            }
            else
            {
                textTimer.text = getTimeString(seconds);
                textTimer.enabled = true;
                textTimerTitle.enabled = true;
                playVideo.SetActive(true);
            }

            StartCoroutine(SetTimerText());
        }
        else
        {
            textTimer.enabled = false;
            textTimerTitle.enabled = false;
            playVideo.SetActive(false);
        }
    }

    IEnumerator SetTimerText()
    {
        while (true)
        {
            seconds--;
            textTimer.text = getTimeString(seconds);
            yield return new WaitForSecondsRealtime(1);

            // Checked after the wait, so "00m 00s" stays on screen for one second before the scene
            // reloads.
            if (seconds == 0)
            {
                textTimer.enabled = false;
                textTimerTitle.enabled = false;
                playVideo.SetActive(false);

                SceneManager.LoadScene(1);

                break;
            }
        }
    }

    string getTimeString(long seconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(seconds);
        if (time.Hours > 0)
        {
            return string.Format("{0:D2}h {1:D2}m {2:D2}s", time.Hours, time.Minutes, time.Seconds);
        }
        else
        {
            return string.Format("{0:D2}m {1:D2}s", time.Minutes, time.Seconds);
        }
    }

    public void showVideoButton()
    {
        playVideo.SetActive(true);
    }

    void OnVideoFailed()
    {
        loadingPanel.SetActive(false);
        errorPanel.SetActive(true);
    }

    public void watchVideo()
    {
        loadingPanel.SetActive(true);
        AdsController.Instance.showRewardedVideo(OnVideoFailed);
    }

    public void CloseErrorPanel()
    {
        errorPanel.SetActive(false);
    }
}
