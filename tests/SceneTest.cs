using System;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts clean: no objects, no saved prefs, scene 0, no ad fill, the ad counts at zero.
public abstract class SceneTest {

	protected SceneTest()
	{
		Host.Reset();
		AdFill.On = false;
		FirebaseAnalytics.Logged.Clear();
		AdsController.adsEnabled = true;
		AdsController.retries = 0;
		AdsController.levels = 0;
	}

	// Steps frames of 1/60 s for that many seconds.
	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Host.Frame(1f / 60);
	}
}
