using GooglePlayGames.BasicApi.Multiplayer;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class MatchData
{
    //Dados das runs e sobre o mapa, a premissa
    //é somente um vencedor e deixar de fora os draws.
    [SerializeField]
    public RunData first, second;
    [SerializeField]
    public byte[] map;
    [SerializeField]
    public bool SomeonePlayed;

    /// <summary>
    /// Starts a fresh match around a generated map, with no runs recorded yet.
    /// </summary>
    public MatchData(byte[] map)
    {
        this.map = map;
        SomeonePlayed = false;
        first = null;
        second = null;
    }

    /// <summary>
    /// A parameterless constructor leaves a placeholder three-byte map.
    /// </summary>
    public MatchData() {
        first = null;
        second = null;
        map = new byte[3];
        SomeonePlayed = false;
    }

    /// <summary>
    /// Fills first, then second; a third call is ignored, so each match holds at most two runs.
    /// </summary>
    public void AddData(GhostRecord run)
    {
        //Aqui é onde garanto o multiplayer por turnos
        if (first == null)
        {
            first = new RunData(run);
            SomeonePlayed = true;
        }
        else if (second == null)
        {
            second = new RunData(run);
            SomeonePlayed = true;
        }
    }
}

//Guarda os dados de cada run realizada
//Como não posso guardar o Queue do ghostRecord, eu convertendo para array
//e guardando num jeito mais otimizado pro array que eu sei que é 4500,
//que é o tamanho máximo de um queue do ghost record (90 segundos no FixedUpdate)
[System.Serializable]
public class RunData {
    
    [SerializeField]
    public float[] X, Y;

    [SerializeField]
    public float Time;

    [SerializeField]
    public byte[] ScaleX, Sprite;
    [SerializeField]
    public bool[] Drawn;

    [SerializeField]
    public bool ReachedTheEnd;
    [SerializeField]
    public bool Initialized;
    [SerializeField]
    public string ID;
    public RunData(GhostRecord run) {
        // Arrays are always 4500 long; a run with more frames would throw IndexOutOfRange, and
        // unused slots stay zero with Drawn false.
        int BoundSize = 4500;

        ID = run.PlayerId;
        Initialized = true;
        ReachedTheEnd = run.ReachedTheEnd;
        Time = run.RunTime;

        X = new float[BoundSize];
        Y = new float[BoundSize];
        ScaleX = new byte[BoundSize];
        Sprite = new byte[BoundSize];
        Drawn = new bool[BoundSize];

        GhostRecord.Frame[] frames = run.ghost.ToArray();

        if (frames != null) {
            for (int i = 0; i < frames.Length; i++) {
                Drawn[i] = true;
                X[i] = frames[i].x;
                Y[i] = frames[i].y;
                // Facing -1/1 is stored as 0/2 because byte is unsigned; readers must subtract 1.
                ScaleX[i] = (byte)(frames[i].ScaleX + 1);
                Sprite[i] = frames[i].sprite;
            }
        }
    }

}
