/*
 * Builds the multiplayer scene from the state of the current match, and keeps md, the MatchData
 * object that GhostRecord and Serializer also reach through FindObjectOfType. An active or
 * auto-matching match freezes time, then either generates a new map with fresh MatchData or loads
 * both from the match bytes. If a run by another participant is already stored, it spawns a ghost
 * that replays it. StartMatch1 then waits for input before it starts recording. A completed match
 * with both runs rebuilds the map, spawns two replay ghosts, hands control to WatchResult and
 * waits for input in StartMatch.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Esse script controla o multiplayer em seu primeiro estágio, de gravar
/// a run no primeiro cara dos matches, e no fim conferir a run dos 
/// dois do fim da partida.
/// </summary>
public class MultiplayerSceneController : MonoBehaviour
{
    //param utilitário
    public MatchData md;
    public Text Countdown;
    /// <summary>
    /// Level layout bytes stored in md and sent to the other player so both race on the same map.
    /// </summary>
    public byte[] map;
    public Sprite startSprite;
    void Start()
    {
        if (MultiplayerController.Instance.CurrentMatch.Status == TurnBasedMatch.MatchStatus.Active 
            || MultiplayerController.Instance.CurrentMatch.Status == TurnBasedMatch.MatchStatus.AutoMatching
            )
        {
            // Start point shared by the player and every ghost, which differ only in z.
            GameObject.FindWithTag("Player").transform.position = new Vector3(2f, 1.65f, 0.0f);
            try
            {
                // Held at zero until the start coroutine sees a touch or key.
                Time.timeScale = 0;
                // No match data yet means nobody has played, so this turn creates the map.
                if (MultiplayerController.Instance.CurrentMatch.Data == null)
                {
                    map = FindObjectOfType<LevelGenerator>().MPmap();
                    md = new MatchData(map);
                }
                else {
                    // Reads the bytes that OnMatchStart copied from the match.
                    md = Serializer.load(MultiplayerController.Instance.MatchData);
                    map = md.map;
                    FindObjectOfType<LevelGenerator>().InstantiateMap(map);
                }
                Countdown.text = "Recording Race...";
                // A first run from another participant becomes a ghost to race; if it is the
                // player's own run, no ghost is made.
                if (md.first != null && md.first.ID != MultiplayerController.Instance.GetPlayerID())
                {
                    GameObject ghost = new GameObject("Ghost");
                    ghost.transform.position = new Vector3(2f, 1.65f, 1.0f);

                    SpriteRenderer ghostSpt = ghost.AddComponent<SpriteRenderer>();
                    GhostBehaviour ghostBeh = ghost.AddComponent<GhostBehaviour>();
                    ghostSpt.sprite = startSprite;
                    ghostBeh.setGhostBehaviour(md.first);
                    
                    Countdown.text = "Racing Against  " + MultiplayerController.Instance.GetAdversaryPlayerUser() + "...";
                }
                StartCoroutine("StartMatch1");
            }
            catch (System.Exception ex)
            {
                // Any setup failure is shown in the countdown text.
                Countdown.text += ex.Message;
            }
        }
        else if (MultiplayerController.Instance.CurrentMatch.Status == TurnBasedMatch.MatchStatus.Complete
            && MultiplayerController.Instance.CurrentMatch.Data != null)
        {
            md = Serializer.load(MultiplayerController.Instance.MatchData);
            map = md.map;
            FindObjectOfType<LevelGenerator>().InstantiateMap(map);
            // Replay only runs when both runs were stored.
            if (md.first != null && md.second != null)
            {
                GameObject p1 = new GameObject("p1");
                p1.transform.position = new Vector3(2f, 1.65f, 1.0f);
                p1.transform.localScale = new Vector3(2.5f, 2.5f, 1);
                GhostBehaviour p1Beh = p1.AddComponent<GhostBehaviour>();
                SpriteRenderer p1Spt = p1.AddComponent<SpriteRenderer>();
                p1Beh.setGhostBehaviour(md.first);
                p1Spt.sprite = startSprite;

                GameObject p2 = new GameObject("p2");
                p2.transform.position = new Vector3(2f, 1.65f, 0.0f);
                p2.transform.localScale = new Vector3(2.5f, 2.5f, 1);

                GhostBehaviour p2Beh = p2.AddComponent<GhostBehaviour>();
                SpriteRenderer p2Spt = p2.AddComponent<SpriteRenderer>();

                p2Beh.setGhostBehaviour(md.second);
                p2Spt.sprite = startSprite;

                // Picks the other player's ghost: if the local player made the first run, the
                // camera follows p2, which replays the second run.
                GameObject target = (MultiplayerController.Instance.CurrentMatch.SelfParticipantId == md.first.ID) ? p2 : p1;

                FindObjectOfType<BasicCameraTracker>().setPlayer(target);
                // Replay needs no player input.
                Destroy(GameObject.Find("Joystick"));
                GameObject ghostControll = new GameObject("ghostControll");
                WatchResult looker = ghostControll.AddComponent<WatchResult>();
                looker.SetGhosts(target.GetComponent<GhostBehaviour>(), target);
                // Marks the finished match as seen.
                MultiplayerController.Instance.Watched();
                StartCoroutine("StartMatch", target);
            }
        }
    }

    IEnumerator StartMatch(GameObject camera)
    {
        Countdown.text = "WATCHING RESULTS...TOUCH TO START!";
        // A null yield resumes every frame even with timeScale at 0, so this loop can keep time
        // frozen until input arrives.
        while (true)
        {
            if (Input.touchCount > 0 || Input.anyKeyDown)
            {
                break;
            }
            Time.timeScale = 0;
            yield return null;
        }
        Time.timeScale = 1;
        if (camera != null)
        {
            FindObjectOfType<BasicCameraTracker>().setPlayer(camera);
        }
        Countdown.text = "WATCHING RESULTS";
    }
    IEnumerator StartMatch1()
    {
        Countdown.text = "TOUCH TO START!";
        while (true)
        {
            if (Input.touchCount > 0 || Input.anyKeyDown)
            {
                break;
            }
            Time.timeScale = 0;
            yield return null;
        }
        Time.timeScale = 1;
        // Starts frame recording and run timing in GhostRecord.
        FindObjectOfType<GhostRecord>().HasStartedRun = true;
        Countdown.text = "RUN!!!";
    }
    void FixedUpdate()
    {
        // Logs the physics step once per fixed update.
        Debug.Log(Time.fixedDeltaTime);
    }

    public void Leave()
    {

    }
}
