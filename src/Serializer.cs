/*
 * Turns the scene's MatchData into bytes and back with BinaryFormatter for the match payload. Save
 * always serializes the md held by the MultiplayerSceneController in the current scene. load
 * limits deserialized types through MatchDataBinder.
 */
using UnityEngine;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Serializer
{
    public static byte[] Save()
    {
        MatchData md = UnityEngine.Object.FindObjectOfType<MultiplayerSceneController>().md;

        BinaryFormatter bf = new BinaryFormatter();
        using (MemoryStream ms = new MemoryStream())
        {
            bf.Serialize(ms, md);
            return ms.ToArray();
        }
    }

    public static MatchData load(byte[] MatchData)
    {
        using (MemoryStream memStream = new MemoryStream(MatchData))
        {
            var binForm = new BinaryFormatter();
            binForm.Binder = new MatchDataBinder();
            return (MatchData)binForm.Deserialize(memStream);
        }
    }

    //Só aceita os tipos dos dados da partida ao ler os dados vindos do outro jogador
    class MatchDataBinder : SerializationBinder
    {
        /// <summary>
        /// MatchData, RunData, primitives, strings and arrays of primitives such as float[] or
        /// bool[] pass; any other type throws, so the whole load fails.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(MatchData).FullName)
                return typeof(MatchData);
            if (typeName == typeof(RunData).FullName)
                return typeof(RunData);

            // Returns null when the name cannot be resolved, which leads to the exception.
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type != null && (type.IsPrimitive || type == typeof(string)
                || (type.IsArray && type.GetElementType().IsPrimitive)))
                return type;

            throw new SerializationException("Unexpected type: " + typeName);
        }
    }
}
