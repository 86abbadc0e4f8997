using UnityEngine;

/// <summary>
/// Stand-in for the sign-in and leaderboard service (not in this repository): no player is ever
/// signed in, so a leaderboard is never shown; it says so.
/// </summary>
public class GameServiceController : MonoBehaviour
{
    public static GameServiceController Instance { get; private set; }

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowLeaderboard(string id)
    {
        Debug.Log("[GameService] no player is signed in: leaderboard " + id + " not shown");
    }
}
