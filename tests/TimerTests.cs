/*
 * Tests the Timer on the level-select scene at build index 1. StartTimer loads that scene, writes
 * the two PlayerPrefs the timer reads, wires the Timer to new UI objects and runs one frame before
 * each test checks the result.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TimerTests : SceneTest {

	/// <summary>
	/// Whole seconds, the unit the tests write timestamps in.
	/// </summary>
	internal static long Now()
	{
		return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
	}

	// The level-select screen with its timer, after its first frame.
	internal static Timer StartTimer(int levelsOpen, long unlockTime)
	{
		SceneManager.LoadScene(1);
		PlayerPrefs.SetInt("LevelsOpen", levelsOpen);
		PlayerPrefs.SetString("last_play_timestamp", unlockTime.ToString());
		Timer timer = new GameObject("Timer").AddComponent<Timer>();
		timer.textTimer = new GameObject("TextTimer").AddComponent<Text>();
		timer.textTimerTitle = new GameObject("TextTimerTitle").AddComponent<Text>();
		timer.playVideo = new GameObject("PlayVideo");
		timer.loadingPanel = new GameObject("LoadingPanel");
		timer.errorPanel = new GameObject("ErrorPanel");
		Host.Frame(1f / 60);
		return timer;
	}

	[Fact]
	public void WaitShowsTimeLeftWithVideoButton()
	{
		Timer timer = StartTimer(20, Now() + 90);

		// 90 s minus about one frame shows 01m 29s; 28 covers a second boundary passing mid-test.
		Assert.Matches("^01m 2[89]s$", timer.textTimer.text);
		Assert.True(timer.textTimer.enabled && timer.textTimerTitle.enabled);
		Assert.True(timer.playVideo.activeSelf);
	}

	[Fact]
	public void ExpiredWaitOpensNextLevel()
	{
		Timer timer = StartTimer(25, Now() - 10);

		Assert.Equal(26, PlayerPrefs.GetInt("LevelsOpen", 0));
		// A deleted key would return the null default, so empty means the key was kept and
		// cleared.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("last_play_timestamp", null));
		Assert.False(timer.textTimer.enabled || timer.playVideo.activeSelf);
	}

	[Fact]
	public void CountReachingZeroReloadsLevelSelect()
	{
		Timer timer = StartTimer(20, Now() + 2);
		Run(0.5f);
		Assert.True(timer != null);

		Run(2);

		// Unity's == reports a destroyed component as null, so this shows the reload destroyed the
		// timer.
		Assert.True(timer == null);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void NoTimerBelowLevel20OrAtTheLast()
	{
		// 19 is below the timer threshold and NUM_LEVELS is the last level; each pass reloads the
		// scene.
		foreach (int levelsOpen in new[] { 19, Manager.NUM_LEVELS })
		{
			Timer timer = StartTimer(levelsOpen, Now() + 90);

			Assert.False(timer.textTimer.enabled || timer.textTimerTitle.enabled || timer.playVideo.activeSelf);
			Assert.Equal(levelsOpen, PlayerPrefs.GetInt("LevelsOpen", 0));
		}
	}
}
