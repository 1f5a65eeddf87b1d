/*
 * Builds a level from random prefabs in Resources/Segments, each placed at the previous one's End
 * transform. In single player, Start creates three segments and spawns the Character at (1,3,0).
 * Update then appends a segment when the character is within 30 units of the last one and destroys
 * the first one beyond 250. In multiplayer, MPmap generates segments and encodes their Ids as
 * bytes, and InstantiateMap rebuilds the level from such bytes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class LevelGenerator : MonoBehaviour {

	public GameObject[] segments;

	GameObject Character;

	public int numberOfSegments;

	public List<GameObject> segmentsInLevel = new List<GameObject>();

	public bool Multiplayer;

	void Awake()
	{
		// Loaded in Awake so the prefabs are ready for Start and for MPmap or InstantiateMap.
		segments = Resources.LoadAll<GameObject>("Segments");
	}
	// Use this for initialization
	void Start () 
	{
		if (!Multiplayer) 
		{
			segmentsInLevel = new List<GameObject> ();
			GenerateLevel (3);
			Character = Instantiate (Resources.Load ("Character") as GameObject, new Vector3 (1, 3, 0), Quaternion.identity);
		}
	}

	void Update()
	{
		if (!Multiplayer && Character != null) {
			// At most one segment is added per frame, which keeps the level ahead of the
			// character.
			if (Vector3.Distance (Character.transform.position, segmentsInLevel [segmentsInLevel.Count - 1].transform.position) <= 30) {
				AddSegment ();		
			}
			// At most one segment is removed per frame, always the oldest.
			if (Vector3.Distance (Character.transform.position, segmentsInLevel [0].transform.position) > 250) {
				Destroy (segmentsInLevel [0]);
				segmentsInLevel.RemoveAt (0);
			}
		}
	}

	void GenerateLevel(int numberOfSegments)
	{
		
		// Zero means use the numberOfSegments field instead.
		if(numberOfSegments == 0)
			numberOfSegments = this.numberOfSegments;

		for(int i = 0; i < numberOfSegments; i++)
		{
			if (segmentsInLevel.Count == 0) 
			{
				GameObject bl =  segments[UnityEngine.Random.Range(0, segments.Length)];
				// The first segment always sits at x 29.9.
				GameObject go = Instantiate (bl, new Vector3 (29.9f, 0f, 0), Quaternion.identity);
				segmentsInLevel.Add (go);
				
			}
			else
			{
				// Chaining on the last segment's End makes segments join end to end.
				Vector3 pos = segmentsInLevel [segmentsInLevel.Count - 1].GetComponent<Segment> ().End.position;
				GameObject segment = segments[UnityEngine.Random.Range(0, segments.Length)];
				GameObject go = Instantiate (segment, pos, Quaternion.identity);
				segmentsInLevel.Add (go);
			}

		}
	}

	void AddSegment()
	{
		Vector3 pos = segmentsInLevel [segmentsInLevel.Count - 1].GetComponent<Segment> ().End.position;
		GameObject go = Instantiate (segments[UnityEngine.Random.Range(0, segments.Length)], pos, Quaternion.identity);
		segmentsInLevel.Add (go);
	}



	public byte[] MPmap()
	{
		segmentsInLevel = new List<GameObject> ();
		GenerateLevel (3);
		byte[] map = new byte[segmentsInLevel.Count];
		for (int i = 0; i < segmentsInLevel.Count; i++) {
			// Ids are cast to byte, so 256 would become 0.
			map [i] = (byte)segmentsInLevel [i].GetComponent<Segment> ().Id;
		}
		return map;
	}

	public void InstantiateMap(byte[] mymap)
	{ 
		// Any earlier list is dropped from tracking without destroying its objects.
		segmentsInLevel = new List<GameObject> ();
		for (int i = 0; i < mymap.Length; i++) {
			GameObject segment = null;
			GameObject go = null;
			// The last prefab with a matching Id wins; with no match segment stays null and
			// Instantiate throws.
			for(int j = 0; j < segments.Length; j++)
			{
				if (segments [j].GetComponent<Segment> ().Id == mymap [i]) 
				{
					segment = segments [j];
				}
			}


			if(segmentsInLevel.Count == 0)
				go = Instantiate (segment, new Vector3(29.9f, 0, 0), Quaternion.identity);
			else
			{
				Vector3 pos = segmentsInLevel [segmentsInLevel.Count - 1].GetComponent<Segment> ().End.position;
				go = Instantiate (segment, pos, Quaternion.identity);
			}
			segmentsInLevel.Add (go);
		}
	}
		
}
