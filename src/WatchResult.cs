/*
 * Plays out a finished match. SetGhosts is called right after AddComponent, before Start runs.
 * Start turns every other GhostBehaviour sprite black. CheckForEnd waits until player1's path is
 * used up, then shows the end UI. Update keeps the camera on target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Método que controla o resultado de uma partida 
/// no fim ela só vai ler o path do GhostBehaviour e jogalo.
/// </summary>
public class WatchResult : MonoBehaviour {

    GhostBehaviour player1;
    GameObject target;
    public void SetGhosts(GhostBehaviour p1, GameObject target)
    {
        this.target = target;
        this.player1= p1;
    }
    void Start()
    {
        GhostBehaviour[] bh = FindObjectsOfType<GhostBehaviour>();
        for (int i = 0; i < bh.Length; i++)
        {
            if (bh[i].gameObject == this.gameObject)
                continue;
            if (bh[i].gameObject.GetComponent<SpriteRenderer>() != null)
                bh[i].gameObject.GetComponent<SpriteRenderer>().color = Color.black;
        }

        StartCoroutine("CheckForEnd");
    }

    IEnumerator CheckForEnd()
    {
        // Scaled time, so this wait does not advance while StartMatch holds timeScale at 0.
        yield return new WaitForSeconds(3f);
        while(player1.Path.Count > 0)
        {
            yield return null;
        }
        Instantiate(Resources.Load<GameObject>("MultiplayerEndRunUI"), Vector3.zero, Quaternion.identity);

        yield return null;
    }

    void Update()
    {
        if (FindObjectOfType<BasicCameraTracker>().m_Target != target)
        {
            FindObjectOfType<BasicCameraTracker>().m_Target = target; 
        }
    }

}
