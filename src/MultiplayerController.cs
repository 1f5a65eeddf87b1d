using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using System;
using UnityEngine.UI;

/// <summary>
/// Essa classe controla o multiplayer asincrono do jogo
/// a partir do GooglePlayServices. É responsável principalmente
/// de salvar e carregar o jogo da nuvem e determinar o vencedor.
/// </summary>

public class MultiplayerController : MonoBehaviour
{
    public static MultiplayerController Instance;

    public TurnBasedMatch CurrentMatch;
    public byte[] MatchData;
    public bool CanIPlay;

    /// <summary>
    /// The last instance to wake always replaces the static Instance.
    /// </summary>
    void Awake()
    {
        if(Instance == null)
        {
            Instance = new MultiplayerController();
        }
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

        //Ativa o google play ao iniciar o jogo
        PlayGamesPlatform.Activate();

    }

    public void setMatchData(byte[] MatchData)
    {
        this.MatchData = MatchData;
    }

    //Método para logar na conta do google play games
    public void LogIn( Text logText )
    {
        Social.localUser.Authenticate((bool logged) =>
        {
            logText.text = logged ? "You Are Ready to Play!" : "Failed to Login";
        });
    }

    //Método para saber se o player está autenticado ou não ta plataforma GPlay
    public bool Authenticated()
    {
        return Social.localUser.authenticated;
    }

    //Cria uma nova partida com jogadores aleatórios
    public void CreateRandomMatch()
    {
        // One minimum and one maximum opponent, with a variant of 0, makes this a two-player
        // match.
        PlayGamesPlatform.Instance.TurnBased.CreateQuickMatch(1,1,0,OnMatchStart);
    }

    //Método para criar uma nova partida a partir de um request recebido pelo jogador
    private void OnMatchStart(bool success, TurnBasedMatch match)
    {
        if (success)
        {
            CurrentMatch = match;
            // MatchData holds the raw cloud bytes, and the scene later deserializes them from
            // here.
            MatchData = match.Data;
            // Play opens on my turn in an active or auto-matching match; complete matches open too
            // so the result can be watched.
            bool canDoTurn = (match.TurnStatus == TurnBasedMatch.MatchTurnStatus.MyTurn)
                    && ( (match.Status == TurnBasedMatch.MatchStatus.Active) || (match.Status == TurnBasedMatch.MatchStatus.AutoMatching) );
            canDoTurn = canDoTurn || match.Status == TurnBasedMatch.MatchStatus.Complete;
            //Verificando se pode ser inicializada a partida
            GameObject.Find("Log").GetComponent<Text>().text = "Trying to Load...";
            if (canDoTurn)
            {
                GameObject.Find("Log").GetComponent<Text>().text = "Loading...";
                SceneManager.LoadScene("Multiplayer");
            }
            else
            {
                GameObject.Find("Log").GetComponent<Text>().text = "Cannot Connect/It's not Your Turn!";
            }
        }
    }
    //Esse método envia seus dados para o server e
    //caso for seu último turno, ele fecha a match com o determinador vencedor
    public void EndTurn(byte[] data)
    {
        string nextPlayer = string.Empty;

        // While an automatch slot is open, a null next player lets the service pick the opponent.
        if(CurrentMatch.AvailableAutomatchSlots > 0)
        {
            nextPlayer = null;
        }
        else
        {
            // Otherwise the turn passes to the first participant who is not this player.
            for(int i =0;i < CurrentMatch.Participants.Count;i++)
            {
                if(!(CurrentMatch.Participants[i].ParticipantId.Equals(CurrentMatch.SelfParticipantId)))
                {
                    nextPlayer = CurrentMatch.Participants[i].ParticipantId;
                    break;
                }
            }
        }

        // The result of the turn submission is ignored.
        PlayGamesPlatform.Instance.TurnBased.TakeTurn(CurrentMatch, data, nextPlayer, (bool sucess) =>
        {
        });
    }

    //Método pra mostrar os matches no Inbox
    public void ShowMatches()
    {
        PlayGamesPlatform.Instance.TurnBased.AcceptFromInbox(OnMatchStart);
        return;
    }
    //Mostra um menu para convidar alguém para jogar
    public void ShowInvite()
    {
        PlayGamesPlatform.Instance.TurnBased.CreateWithInvitationScreen(1, 1, 0, OnMatchStart);
    }

    //Pega o ID para mandar convite
    public string GetAdversaryPlayerID()
    {
        for (int i = 0; i < CurrentMatch.Participants.Count; i++)
        {
            if (CurrentMatch.Participants[i].ParticipantId != CurrentMatch.SelfParticipantId)
            {
                return CurrentMatch.Participants[i].ParticipantId;
            }
        }
        // Returns null when no other participant has joined yet.
        return null;
    }

    public string GetAdversaryPlayerUser()
    {
        for (int i = 0; i < CurrentMatch.Participants.Count; i++)
        {
            if (CurrentMatch.Participants[i].ParticipantId != CurrentMatch.SelfParticipantId)
            {
                return CurrentMatch.Participants[i].DisplayName;
            }
        }
        // Returns empty when no other participant has joined yet, so the label still reads
        // cleanly.
        return string.Empty;
    }

    public string GetPlayerID()
    {
        return CurrentMatch.SelfParticipantId;
    }

    /// <summary>
    /// Requires both runs in the scene's MatchData; a null first or second throws here.
    /// </summary>
    public void EndMatch()
    {
        MatchData data = FindObjectOfType<MultiplayerSceneController>().md;

        // The lower time wins; with equal times both names pick second, so the draw branch handles
        // that case.
        string first = (data.first.Time < data.second.Time) ? data.first.ID : data.second.ID;
        string second = (data.first.Time > data.second.Time) ? data.first.ID : data.second.ID;

        bool draw = (data.first.Time == data.second.Time);

        MatchOutcome outcome = new MatchOutcome();
        if (!draw)
        {
            outcome.SetParticipantResult(first, MatchOutcome.ParticipantResult.Win);
            outcome.SetParticipantResult(second, MatchOutcome.ParticipantResult.Loss);
        }
        else {
            outcome.SetParticipantResult(data.first.ID, MatchOutcome.ParticipantResult.Tie);
            outcome.SetParticipantResult(data.second.ID, MatchOutcome.ParticipantResult.Tie);
        }

        byte[] endedMatch = Serializer.Save();

        try
        {
            PlayGamesPlatform.Instance.TurnBased.Finish(CurrentMatch, endedMatch, outcome, EndCallBack);
        }catch(Exception ex) { }
    }

    void EndCallBack(bool result)
    {
        try {
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Marks the finished match as seen on this device once the replay is loaded.
    /// </summary>
    public void Watched()
    {
        PlayGamesPlatform.Instance.TurnBased.AcknowledgeFinished(CurrentMatch, (bool sucess) => { });
    }
    /// <summary>
    /// Acts only on my turn: a complete match goes back to the menu, an active one is forfeited
    /// through Die.
    /// </summary>
    public void Leave()
    {
        if(CurrentMatch.TurnStatus == TurnBasedMatch.MatchTurnStatus.MyTurn)
        {
            if(CurrentMatch.Status == TurnBasedMatch.MatchStatus.Complete)
            {
                GameFlowFuntions.instance.ReturnToMenu();
            }
            else
            {
                FindObjectOfType<GhostRecord>().Die(true);
            }
        }
    }
}
