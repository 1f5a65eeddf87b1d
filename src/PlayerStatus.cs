using UnityEngine;
/// <summary>
/// Environmet distance
/// 1 = x,0,0 (The more x changes, the bigger the distance)
/// </summary>
public class PlayerStatus : MonoBehaviour
{
    public GameObject GameOverUI;
    public bool CanDead;
    public SpriteRenderer spt;
    Vector3 lastPos;
    public float distance;
    GameObject player;
    // Use this for initialization
    void Start()
    {
        CanDead = true;

        GameOverUI = Resources.Load("GameOverUI") as GameObject;

        FindObjectOfType<BasicCameraTracker>().setPlayer(this.gameObject);

        player = GameObject.FindWithTag("Player");
    }
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Logica da Morte do player
    /// Calcula a distancia baseado nos eixos
    /// aumenta o contador de morte
    /// e spawna o UI
    /// </summary>
    public void Die()
    {

        // Distance is measured from (1,0,0), so it grows mostly with x progress.
        distance = Vector3.Distance(new Vector3(1.0f, 0.0f, 0.0f), player.transform.position);

        GameController.instance.DeathCounterAdd(distance);

        // The game freezes behind the game-over UI.
        Time.timeScale = 0;

        GameObject go = Instantiate(GameOverUI, Vector3.zero, Quaternion.identity);

        go.transform.SetParent(FindObjectOfType<Canvas>().transform, false);
    }

}
