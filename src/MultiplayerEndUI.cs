/*
 * Builds the end-of-match screen from the scene controller's match data: the local player's time
 * goes in p1Time, the opponent's in P2Time, and the result is shown as won, lost or tied. Menu
 * loads the multiplayer menu, sometimes showing an ad first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MultiplayerEndUI : MonoBehaviour {
    public Text p1Time;
    public Text P2Time;
    public Text final;
    private bool win;
    private bool tie;
    void Start() {
        MatchData md = FindObjectOfType<MultiplayerSceneController>().md;
        Destroy(GameObject.Find("Joystick"));
        float p1t = 0, p2t = 0;
        // Each result is placed by matching its ID against the local participant, so first/second
        // order does not pick the row.
        if (md.first != null) {
            //first player
            if (md.first.ID == MultiplayerController.Instance.CurrentMatch.SelfParticipantId) {
                p1t = md.first.Time;
                // A time of 999 shows as Failed! but is still compared, so any finished time beats
                // it.
                if (p1t != 999) {
                    p1Time.text = System.Math.Round(md.first.Time, 2).ToString().PadRight(3, '0') + "S";
                } else {
                    p1Time.text = "Failed!";
                }
            //second player
            } else {
                p2t = md.first.Time;
                if (p2t != 999) {
                    P2Time.text = System.Math.Round(md.first.Time, 2).ToString().PadRight(3, '0') + "S";
                } else {
                    P2Time.text = "Failed!";
                }
            }
        }
        if (md.second != null) {
            //first player
            if (md.second.ID == MultiplayerController.Instance.CurrentMatch.SelfParticipantId) {
                p1t = md.second.Time;
                if (p1t != 999) {
                    p1Time.text = System.Math.Round(md.second.Time, 2).ToString().PadRight(3, '0') + "S";
                } else {
                    p1Time.text = "Failed!";
                }
                //second player
            } else {
                p2t = md.second.Time;
                if (p2t != 999) {
                    P2Time.text = System.Math.Round(md.second.Time, 2).ToString().PadRight(3, '0') + "S";
                } else {
                    P2Time.text = "Failed!";
                }
            }
        }
        // A winner is chosen only when both results exist, and equal times first get You Lost!!
        // before the tie check below.
        if (md.first != null && md.second != null) {
            if (p1t < p2t) {
                won();
            } else {
                lost();
            }
        }
        // When no result exists, both times stay 0, so this check also gives Tied!.
        if (p1t == p2t) {
            final.text = "Tied!";
            tie = true;
        }
    }
    void won() {
        final.text = "You Won!!";
        win = true;
    }
    void lost() {
        final.text = "You Lost!!";
        win = false;
    }
    public void Menu() {
        // The integer Range excludes 8, so an ad is tried on 2 of the 8 possible values.
        if (Random.Range(0, 8) < 2) {
            FindObjectOfType<AdControl>().TryToShowShared();
        }
        SceneManager.LoadScene("MultiplayerMenu");
    }

}
