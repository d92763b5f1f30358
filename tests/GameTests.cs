/*
 * Drives the example setup through the stub engine in 0.1 s frames and checks rotation, pooling,
 * the spawner's first piece and its flight in modes 0 and 1, and that another mode spawns nothing.
 */
using System.Linq;
using UnityEngine;
using SpaceMinoes;
using Xunit;

// One class, so tests run serially.
public class GameTests {

	/// <summary>
	/// Each test starts with no objects or waiting coroutines left over from earlier tests.
	/// </summary>
	public GameTests () => Engine.Reset ();

	static void Run (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.RunFrame (0.1f);
	}

	[Fact]
	public void RotateObjectTurnsEachFrame ()
	{
		var rotating = new GameObject ("R").AddComponent<RotateObject> ();
		rotating.myRotation = new Vector3 (1, 2, 3);
		Run (2);
		// Each frame adds myRotation once, without scaling by the step: (1,2,3) twice gives
		// (2,4,6).
		Assert.Equal (new Vector3 (2, 4, 6), rotating.transform.eulerAngles);
	}

	[Fact]
	public void PoolMakesObjectsAndHandsOutInactiveOnesAgain ()
	{
		// Mode 5 spawns no piece, so the pool starts with no copies.
		var pool = Example.StartGame (5, "O").myPool;
		var first = pool.GetObjectForType ("O", false);
		Assert.NotSame (first, pool.GetObjectForType ("O", false));
		// Both copies are active, so onlyPooled finds none.
		Assert.Null (pool.GetObjectForType ("O", true));
		first.SetActive (false);
		Assert.Same (first, pool.GetObjectForType ("O", true));
		Assert.True (first.activeSelf);
		Assert.Null (pool.GetObjectForType ("X", false));
	}

	[Theory]
	[InlineData (0, 1.14f + 0.01f, 0.9f, 1)]
	[InlineData (1, 0.75f, 1, 1.5f)]
	public void SpawnerLaunchesPiecesThatFlyToMinusTwenty (int mode, float firstLane, float loopTime, float loopTimeBonus)
	{
		var spawner = Example.StartGame (mode, "S");
		var piece = Object.FindObjectsOfType<Piece> ().Single ();
		var start = piece.transform.position;
		// There are 7 lanes 0.9 apart starting at firstLane, at heights 0 or 0.5×mode; for
		// example, mode 0 with k=3 gives (2.05, 0, 10).
		Assert.Contains (start, Enumerable.Range (0, 14).Select (k => new Vector3 (firstLane + k / 2 * 0.9f, k % 2 * mode * 0.5f, 10)));
		Assert.Equal ((spawner.transform, 2f, true), (piece.transform.parent, piece.speed, Object.FindObjectsOfType<Ship> ()[0].playing));
		// 100 frames of 0.1 s make 10 simulated seconds.
		Run (100);
		Assert.Equal ((3f, loopTime, loopTimeBonus), (spawner.speedPieces, spawner.loopTime, spawner.loopTimeBonus));
		Assert.Equal (-10, piece.transform.position.z, 0.001f);
		Run (100);
		// After another 10 s the piece is at z = -20, with x and y unchanged.
		Assert.Equal (start with { z = -20 }, piece.transform.position);
	}

	[Fact]
	public void OtherModesSpawnNothing ()
	{
		Example.StartGame (5, "S");
		Assert.Empty (Object.FindObjectsOfType<Piece> ());
	}
}
