/*
 * Replays a recorded run. setGhostBehaviour queues the drawn frames from RunData, and each
 * FixedUpdate consumes one frame to set position, sprite and x flip. Until setGhostBehaviour is
 * called Path is null, and the object stays put.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GhostBehaviour : MonoBehaviour
{


    public Queue<GhostRecord.Frame> Path;

    public Sprite[] spritesheet;
    public SpriteRenderer sptRenderer;

    public bool IsFinished;

    public void setGhostBehaviour(RunData rn)
    {
        sptRenderer = GetComponent<SpriteRenderer>();
        spritesheet = Resources.LoadAll<Sprite>("CharacterSprite");
        Path = new Queue<GhostRecord.Frame>();
        // Reads a fixed 4500 frames, so each RunData array must hold at least that many.
        for (int i = 0; i < 4500; i++)
        {
            if (rn.Drawn[i])
                Path.Enqueue(new GhostRecord.Frame(rn.X[i], rn.Y[i], rn.Sprite[i], rn.ScaleX[i]-1, rn.Drawn[i]));
        }
    }

    void FixedUpdate()
    {
        if(Path != null)
        {
            if (Path.Count > 0)
            {
                // An out-of-range sprite index keeps the previous sprite but still moves the
                // ghost.
                if (Path.Peek().sprite > -1 && Path.Peek().sprite < spritesheet.Length)
                    sptRenderer.sprite = spritesheet[Path.Peek().sprite];
                transform.position = new Vector3(Path.Peek().x, Path.Peek().y, 0);
                // A ScaleX of -1 gives (-2.5, 2.5, 2.5), mirroring the sprite.
                transform.localScale = new Vector3(Path.Peek().ScaleX, 1, 1) * 2.5f;
                Path.Dequeue();
            }
            else
                return;
            
        }
        
    }
}
