using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's own scene by typed commands, with a PlayerPrefs file and an output of its own.</summary>
public class Play : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	public Play()
	{
		PlayerPrefs.path = prefs;
		Console.SetOut(output);
	}

	public void Dispose() { File.Delete(prefs); }

	protected static void Run(Game game, params string[] commands)
	{
		foreach (var command in commands) Assert.True(game.Command(command), command);
	}

	protected static Vector3 Velocity(Game game) { return game.swipe.rigidbody.velocity; }

	protected static bool Retracted(Transform spike)
	{
		var slide = spike.gameObject.GetComponent<spikesNoCollsionLR>();
		return Math.Abs(spike.position.x - slide.startX) < Math.Abs(spike.position.x - slide.newX);
	}

	/// <summary>Right to the right wall, back left into the spikes that came out there: the frame of death.</summary>
	protected static void Die(Game game)
	{
		Run(game, "key D");
		for (var i = 0; i < 300 && !game.swipe.dead; i++) Run(game, "wait 1");
		Assert.True(game.swipe.dead);
	}

	protected static float Facing(Quaternion a, Quaternion b) { return Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w); }
}
