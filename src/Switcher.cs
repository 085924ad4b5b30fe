/*
 * Keeps one child player object built from a colour prefab and swaps it when J, K or L is pressed.
 * Awake creates the blue player before Start fetches PlayerBeta and calls NotifyChange, and each
 * later key press replaces Player and notifies again.
 */
using UnityEngine;

public class Switcher : MonoBehaviour
{
    public GameObject redPrefab;
    public GameObject bluePrefab;
    public GameObject greenPrefab;

    public GameObject Player { get; set; }

    private PlayerBeta playerBeta;

    public PlayerColor PlayerType { get; set; }

    public enum PlayerColor
    {
        Red,
        Blue,
        Green
    }

    /// <summary>
    /// Set only by key presses, so it stays null until J, K or L is first pressed.
    /// </summary>
    public static string currentPlayer;

    private void Awake()
    {
        Player = ChangeTo(PlayerColor.Blue);
    }

    /// <summary>
    /// Runs after Awake, so NotifyChange sees the blue player already in place.
    /// </summary>
    void Start()
    {
        playerBeta = GetComponent<PlayerBeta>();
        playerBeta.NotifyChange();
    }

    // Update is called once per frame
    void Update() {
        if(Input.GetKeyDown(KeyCode.J)) {
            Player = ChangeTo(PlayerColor.Blue);
            playerBeta.NotifyChange();
            currentPlayer = "blue";
        }
        if(Input.GetKeyDown(KeyCode.K)) {
            Player = ChangeTo(PlayerColor.Green);
            playerBeta.NotifyChange();
            currentPlayer = "green";
        }
        if(Input.GetKeyDown(KeyCode.L)) {
            Player = ChangeTo(PlayerColor.Red);
            playerBeta.NotifyChange();
            currentPlayer = "red";
        }
    }

    private GameObject ChangeTo(PlayerColor color)
    {
        // Removes the previous colour object before the new prefab is parented under this
        // transform.
        Destroy(Player);
        GameObject newPlayer = null;
        switch (color)
        {
            case PlayerColor.Red:
                newPlayer = Instantiate(redPrefab, transform);
                PlayerType = PlayerColor.Red;
                break;
            case PlayerColor.Blue:
                newPlayer = Instantiate(bluePrefab, transform);
                PlayerType = PlayerColor.Blue;
                break;
            case PlayerColor.Green:
                newPlayer = Instantiate(greenPrefab, transform);
                PlayerType = PlayerColor.Green;
                break;
        }
        return newPlayer;
    }
}
