/*
 * Records the local player's run for a turn-based race and hands it to the shared match data when
 * the run ends. Once HasStartedRun is set, by the START trigger or by the scene's start coroutine,
 * FixedUpdate queues one Frame per physics step and Update adds scaled time to RunTime. Reaching
 * FINISH, hitting the time limit, or an outside call to Die all lead to finish, which the finished
 * flag lets through once. finish adds this record to the scene's MatchData, serializes it into
 * MultiplayerController.MatchData, and, on the local player's turn, either ends the match or
 * passes the turn.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Classe que registra a run para os mais 
/// novos participantes do multiplayer
/// </summary>
public class GhostRecord : MonoBehaviour
{
    //Os frames
    public struct Frame
    {
        public float x, y;
        /// <summary>
        /// Index into spritesheet of the sprite shown in that step, or 0 when no name matched.
        /// </summary>
        public byte sprite;
        /// <summary>
        /// Facing taken from the parent's x scale; RunData stores it plus one in a byte, so -1 is
        /// kept as 0.
        /// </summary>
        public int ScaleX;
        public bool Drawn;

        public Frame(float x, float y, byte s, int sx, bool d)
        {
            this.x = x;
            this.y = y;
            this.sprite = s;
            this.ScaleX = sx;
            this.Drawn = d;
        }
    }

    public GameObject player;
    public GameObject ghostObj;

    /// <summary>
    /// Grows by one frame per FixedUpdate while recording and is never dequeued here; RunData
    /// copies it into arrays.
    /// </summary>
    public Queue<Frame> ghost;
    public Sprite spt;
    public Sprite[] spritesheet;

    public SpriteRenderer sptRenderer;

    /// <summary>
    /// Die sets this to 999, so a run that did not finish compares as slower in EndMatch than one
    /// that finished under the cap.
    /// </summary>
    public float RunTime;
    public bool HasStartedRun;
    public bool ReachedTheEnd;
    private float limitTime;

    private string sprite;

    /// <summary>
    /// Set by the first finish call, so later calls from Update, triggers or menus cannot add a
    /// second run or end the turn twice.
    /// </summary>
    private bool finished;

    public string PlayerId;

    void Awake()
    {
        // A completed match is only replayed, so no recorder is kept.
        if(MultiplayerController.Instance.CurrentMatch.Status == TurnBasedMatch.MatchStatus.Complete)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        ghost = new Queue<Frame>();
        spritesheet = Resources.LoadAll<Sprite>("CharacterSprite");

        FindObjectOfType<BasicCameraTracker>().setPlayer(gameObject);

        // The match's self participant id, saved as RunData.ID and compared against it when
        // loading and replaying.
        PlayerId = MultiplayerController.Instance.GetPlayerID();

        // Every run is capped at 90 seconds of game time from scene start; on reaching it Die(true)
        // ends it.
        limitTime = Time.time + 90.0f;
    }

    private void FixedUpdate()
    {
        if (HasStartedRun)
        {
            sprite = sptRenderer.sprite.name;
            byte tmpSprite = 0;
            // Linear search by sprite name; the position in the loaded sheet becomes the stored
            // byte.
            for (int i = 0; i < spritesheet.Length; i++)
            {
                if (spritesheet[i].name == sprite)
                {
                    tmpSprite = (byte)i;
                    break;
                }
            }
            // The cast truncates the scale, so a scale of -1 gives -1 and 0.5 gives 0.
            ghost.Enqueue(new Frame(player.transform.position.x, player.transform.position.y,
                                     tmpSprite, (int)sptRenderer.gameObject.transform.parent.gameObject.transform.localScale.x, true));
        }
    }

    void Update()
    {
        // Scaled delta time, so time spent with timeScale at 0 is not counted.
        if (HasStartedRun)
            RunTime += Time.deltaTime;

        if(Time.time >= limitTime)
        {
            // Keeps being called every frame after the limit; the finished flag makes those extra
            // calls return at once.
            Die(true);
        }
    }

    void SerializeGhost()
    {
        Serializer.Save();
    }

    //Verifica se a run começou ou se o player chegou ao fim.
    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.name.Equals("START"))
        {
            HasStartedRun = true;
            // Removing the collider stops this trigger from firing again.
            Destroy(coll.GetComponent<BoxCollider>());
        }
        if(coll.gameObject.name.Equals("FINISH"))
        {
            try {

                finish(true);

            }
            catch(System.Exception ex)
            {
                return;
            }
            return;
        }
    }

    void ReturnToMenu()
    {
        SceneManager.LoadScene("MultiplayerMenu");
    }

    public void Die(bool ui)
    {
        // Stops FixedUpdate from adding frames and Update from adding time.
        HasStartedRun = false;

        RunTime = 999;
        finish(ui);
    }

    public void finish(bool ui)
    {
        if (finished)
            return;
        finished = true;

        MultiplayerSceneController mpScript = FindObjectOfType<MultiplayerSceneController>();
        // Fills first if empty, otherwise second; a third run is ignored.
        mpScript.md.AddData(this);
        // Save serializes the same md object that was just updated.
        MultiplayerController.Instance.MatchData = Serializer.Save();
        if (ui)
        {
            Instantiate(Resources.Load<GameObject>("MultiplayerEndRunUI"), Vector3.zero, Quaternion.identity);
        }

        if (MultiplayerController.Instance.CurrentMatch.TurnStatus == TurnBasedMatch.MatchTurnStatus.MyTurn)
        {
            // With both runs stored, EndMatch decides the winner; otherwise EndTurn sends the data
            // on.
            if (FindObjectOfType<MultiplayerSceneController>().md.first != null && FindObjectOfType<MultiplayerSceneController>().md.second != null)
            {
                MultiplayerController.Instance.EndMatch();
            }
            else
            {
                MultiplayerController.Instance.EndTurn(MultiplayerController.Instance.MatchData);
            }
        }
    }
}
