// The start: Unity is the host that runs these scripts, so this does the host's part. It creates the
// first scene's object and steps frames of 1/60 s until one ends with Application.Quit called.
using UnityEngine;

class Program {

    static void Main()
    {
        GameObject game = new GameObject("Game");
        game.AddComponent<AnalyticsManager>();
        game.AddComponent<AdsController>();
        do
        {
            Host.Frame(1f / 60);
        } while (!Application.QuitCalled);
    }
}
