using UnityEngine;

/// <summary>
/// Classe que representa a lógica da plataforma que você coloca no level.
/// Fazendo com que ele funcione como você queria (limitando movimentos pro jogador).
/// </summary>
public class PlaceblePlatform : MonoBehaviour
{

    bool IsCollidingWithPlayer;
    public Material materialWhenBeingHeld;
    Material OriginalMaterial;
    bool move;
    TextMesh text;
    public bool applyPhysics;
    public bool HasMoveCounter;
    public int MovesLeft;
    int TimesToMove;
    Vector3 lastValidPosition;
    Rigidbody rigidbody;

    //Essas travas são pra essa lógica de não tocar no player e pode mover
    //quando você segura o model (colocandona posição que você quiser)
    void OnTriggerEnter(Collider coll)
    {
        // Any trigger contact counts as the player, whatever collider enters.
        IsCollidingWithPlayer = true;
    }

    void OnTriggerExit(Collider coll)
    {
        IsCollidingWithPlayer = false;
    }

    void Start()
    {
        this.OriginalMaterial = this.GetComponent<Renderer>().material;
        if (HasMoveCounter)
        {
            GameObject g = new GameObject("text3DMesh");
            g.transform.parent = this.transform;
            text = g.AddComponent(typeof(TextMesh)) as TextMesh;
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale *= .25f;
            text.text = MovesLeft.ToString();
            text.color = Color.black;
            text.alignment = TextAlignment.Center;
            text.anchor = TextAnchor.MiddleCenter;
            text.fontSize = 50;
            g.transform.position += new Vector3(0f, 0f, -1);
        }
        if (applyPhysics)
        {
            // Freezing only X and Y rotation leaves spin on Z free in the 2D plane.
            this.rigidbody = (Rigidbody)this.gameObject.AddComponent(typeof(Rigidbody));
            rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |
                RigidbodyConstraints.FreezeRotationY;
        }
    }

    void OnMouseDown()
    {

        this.GetComponent<Renderer>().material = this.materialWhenBeingHeld;
        lastValidPosition = this.transform.position;
        this.move = true;
        // While held, the collider is a trigger so the platform passes through things and only
        // reports overlap.
        this.GetComponent<Collider>().isTrigger = true;
        if (HasMoveCounter)
        {
            // A drag costs one move up front; with none left the platform turns a trigger but does
            // not move.
            if (MovesLeft > 0)
            {
                text.text = (--MovesLeft).ToString();
            }
            else
            {
                move = false;
            }
        }
        if (applyPhysics)
        {
            rigidbody.useGravity = false;
        }
    }
    void OnMouseUp()
    {
        this.GetComponent<Renderer>().material = this.OriginalMaterial;
        if (!IsCollidingWithPlayer)
        {
            this.move = false;
            this.GetComponent<Collider>().isTrigger = false;
            if (applyPhysics)
            {
                rigidbody.useGravity = true;
            }
        }
        else
        {
            // A drop onto the player is undone: the platform returns to its last position and the
            // move, if this drag spent one, is refunded.
            this.transform.position = lastValidPosition;
            GetComponent<Collider>().isTrigger = false;
            if (applyPhysics)
            {
                rigidbody.useGravity = true;
            }
            if (HasMoveCounter && move)
            {
                text.text = (++MovesLeft).ToString();
            }
            this.move = false;
        }
    }

    void Update()
    {
        if (this.move)
        {
            Vector3 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Z is pinned to 0 so the platform stays in the gameplay plane.
            transform.position = new Vector3(newPosition.x, newPosition.y, 0);
        }
    }
}
