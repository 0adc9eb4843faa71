// Stand-in for Stan's Ultimate Mobile UM_GameServiceManager (the leaderboard server is not
// rebuilt): prints each score submitted to a leaderboard.
using UnityEngine;

public class UM_GameServiceManager
{
    static UM_GameServiceManager _instance;
    public static UM_GameServiceManager Instance { get { return _instance ?? (_instance = new UM_GameServiceManager()); } }

    public void SubmitScore(string leaderboardId, long score)
    {
        Debug.Log("UM_GameServiceManager: score " + score + " submitted to leaderboard " + leaderboardId);
    }
}
