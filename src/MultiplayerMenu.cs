using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controla o menu de multiplayer, específico pro multiplayer 
/// por turno, com o foco de ler os metodos do MultiplayerController.cs
/// nos botões e mostrar logs num texto.
/// </summary>

public class MultiplayerMenu : MonoBehaviour {

    public Text log;

	// Use this for initialization
	void Start () {
        // Login is attempted every time the menu opens; the check after it covers an already
        // signed-in user while the callback is still pending.
        MultiplayerController.Instance.LogIn(log);
        if (MultiplayerController.Instance.Authenticated())
        {
            log.text = "You are Ready to Play!";
        }
	}
    //Método para logar na conta do google play games
    public void LogIn() {
        MultiplayerController.Instance.LogIn(log);
    }
    //Cria uma partida aleatória com qualquer pessoa do mundo com
    //o jogo instalado.
    public void CreateMatch()
    {
        // When not signed in, the button starts a login instead of a match.
        if (MultiplayerController.Instance.Authenticated())
        {
            log.text = "Trying to Create a Match...";
            MultiplayerController.Instance.CreateRandomMatch();
        }
        else {
            MultiplayerController.Instance.LogIn(log);
        }
    }
    //Pergunta ao player se ele quer começar uma partida
    public void ShowMatches()
    {
        MultiplayerController.Instance.ShowMatches();
    }
    //Pergunta ao player se ele quer convidar um player específico 
    //pra uma partida
    public void ShowInvitations()
    {
        MultiplayerController.Instance.ShowInvite();
    }
    //Leva de volta ao Menu Principal
    public void BackMainMenu()
    {
        GameFlowFuntions.instance.ReturnToMenu();
    }
}
