using UnityEngine;

/// <summary>
/// Classe que controla o segredo do level,
/// versão simplificada da parada de matar o player, 
/// mas ela só adciona uma 
/// estrela (que vc não tem que passar!)
/// </summary>

public class SecretTrigger : MonoBehaviour {

    //adds 1 star
    void OnTriggerEnter(Collider coll)
    {
        // Any collider adds a star, and the object is destroyed so it counts once.
        ProfileStatus.instance.StarsCurrentLevel++;
        Destroy(this.gameObject);
    }
}
