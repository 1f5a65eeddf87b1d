using UnityEngine;

/// <summary>
/// Classe que controla o som do player
/// 
/// </summary>
public class PlayerSoundEffects : MonoBehaviour {
    //Prefab que é o player para conferir velocidade e sei lá mais oq
    public GameObject player;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
    }
}
