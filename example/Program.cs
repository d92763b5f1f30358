// The start, doing the engine's part.
using System.Linq;
using UnityEngine;
using SpaceMinoes;

// The planet exists only so that its rotation can be printed each simulated second.
var rotating = new GameObject ("Planet").AddComponent<RotateObject> ();
rotating.myRotation = new Vector3 (0, 0.5f, 0);
// The mode comes from the first command-line argument, or is 0 if there is none; each shape name
// becomes the name of a prefab.
var spawner = Example.StartGame (args.Length > 0 ? int.Parse (args[0]) : 0, "S", "Z", "L", "J", "I", "T", "O", "R");
// 1000 frames of 0.02 s make 20 simulated seconds, and printing every 50th frame prints once per
// second.
for (int frame = 1; frame <= 1000; frame++) {
	Engine.RunFrame (0.02f);
	if (frame % 50 == 0)
		System.Console.WriteLine ($"{frame / 50}s speedPieces {spawner.speedPieces} loopTime {spawner.loopTime} loopTimeBonus {spawner.loopTimeBonus} rotation {rotating.transform.eulerAngles}"
			+ string.Concat (Object.FindObjectsOfType<Piece> ().Select (piece => $"\n  {piece.gameObject.name} {piece.transform.position} speed {piece.speed}")));
}

public static class Example {

	/// <summary>
	/// A frame runs before spawner.StartGame so that every active behaviour has had Start called
	/// first.
	/// </summary>
	public static Spawner StartGame (int mode, params string[] shapes)
	{
		var pool = new GameObject ("Pool").AddComponent<ObjectPool> ();
		pool.objectPrefabs = shapes.Select (shape => new GameObject (shape)).ToList ();
		// The prefabs stay inactive, so frames and FindObjectsOfType skip them and only their
		// pooled copies run.
		pool.objectPrefabs.ForEach (prefab => prefab.AddComponent<Piece> ().gameObject.SetActive (false));
		var spawner = new GameObject ("Spawner").AddComponent<Spawner> ();
		spawner.transform.position = new Vector3 (0, 0, 10);
		// Both fields refer to the same list object.
		spawner.myPieces = spawner.myPiecesTimeOut = pool.objectPrefabs;
		spawner.myPool = pool;
		// The tag lets FindGameObjectWithTag("Ship") find this object.
		new GameObject ("Ship") { tag = "Ship" }.AddComponent<Ship> ();
		PlayerPrefs.SetInt ("GameMode", mode);
		Engine.RunFrame (0.02f);
		spawner.StartGame ();
		return spawner;
	}
}
