using System;
using UnityEngine;

// The start: builds the level, plays the engine's part for it (the frames and the floor under the
// player) and the player's part through the Rewired stand-in, and prints what the game did.
class Program
{
	static Level level;
	static bool touching;

	static void Main() {
		level = Level.Build();
		level.input.SetAxis("LV", 1f);
		Frames(10);
		Console.WriteLine("stick forward: velocity {0}, facing {1}", level.body.velocity, level.player.transform.forward);

		level.input.SetAxis("LV", 0f);
		level.input.SetAxis("RH", 1f);
		Frames(18);
		level.input.SetAxis("RH", 0f);
		Frames(1);
		Console.WriteLine("right stick toward the lever: velocity {0}, facing {1}, lever highlighted {2}", level.body.velocity, level.player.transform.forward, level.highlighter.constantly);

		for (int i = 0; i < 2; i++) {
			level.input.SetButton("Interact", true);
			Frames(1);
			level.input.SetButton("Interact", false);
			Frames(1);
			Console.WriteLine("Interact: lever on {0}, door on {1}", level.lever.leverOn, level.door.GetBool("OnOff"));
		}
	}

	// Frames of the engine, each followed by its physics: the player moves by its velocity, the
	// floor holds it up and the player is told of the contact.
	static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Host.Step();
			Transform t = level.player.transform;
			Rigidbody body = level.body;
			t.position += body.velocity * Time.deltaTime;
			Bounds floor = level.floorCollider.bounds;
			Collision collision = new Collision(level.floorCollider, new ContactPoint(new Vector3(t.position.x, floor.max.y, t.position.z), Vector3.up));
			if (!level.capsule.bounds.Intersects(floor)) {
				if (touching) level.player.SendMessage("OnCollisionExit", collision);
				touching = false;
				continue;
			}
			t.position += Vector3.up * (floor.max.y - level.capsule.bounds.min.y);
			if (body.velocity.y < 0f) body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
			level.player.SendMessage(touching ? "OnCollisionStay" : "OnCollisionEnter", collision);
			touching = true;
		}
	}
}
