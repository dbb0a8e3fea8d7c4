/*
 * Checks the scripts' effects by rebuilding the scene with Program.BuildScene for each test,
 * stepping the engine's static frame loop in 0.02 s frames and reading objects found by name. The
 * engine's object list and Time are static and shared, and so is Train's speed. RunTo advances
 * time to a target, and SetSpeed forces the train to a speed for the tests of sound and scenery.
 */
using UnityEngine;
using Xunit;

// The tests share the stand-in's static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RideTests {

	public RideTests () {
		// xUnit makes a new instance for each test, and BuildScene calls Engine.Clear, so every
		// test starts at time 0 with no coroutines.
		Program.BuildScene();
	}

	static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent(typeof(T)) as T;
	}

	// Runs frames of 0.02 s until Time.time reaches t.
	static void RunTo (float t) {
		// The 0.001 margin absorbs rounding in the summed Time.time, so a target such as 1 is not
		// overshot by an extra frame.
		while (Time.time < t - 0.001f)
			Engine.Step(0.02f);
	}

	static void SetSpeed (float speed) {
		Train train = Find<Train>("Train");
		// One frame adds 1e6 × 0.02 = 20000, so Train's Mathf.Min sets speed to topSpeed at once,
		// both upward and downward; 0.04 s is two frames.
		train.acceleration = 1e6f;
		train.topSpeed = speed;
		RunTo(Time.time + 0.04f);
	}

	[Fact]
	public void CityIsBuiltInMirroredPairsAndRepeated () {
		// The first frame runs Start, and the asserts expect 240 buildings.
		Engine.Step(0.02f);
		Transform combined = GameObject.Find("CityChunkBuildingsCombined").transform;
		Assert.Equal(240, combined.childCount);
		for (int i = 0; i < 240; i += 2) {
			Transform a = combined.GetChild(i), b = combined.GetChild(i + 1);
			// Each pair mirrors across x = 0 with the same z and scale, a height of 12 to 44 and a
			// yaw that is a multiple of 90.
			Assert.Equal(a.localPosition.x, -b.localPosition.x);
			Assert.Equal(a.localPosition.z, b.localPosition.z);
			Assert.Equal(a.localScale, b.localScale);
			Assert.InRange(a.localScale.y, 12, 44);
			Assert.Equal(0, a.eulerAngles.y % 90);
		}
		// The next frame resumes the coroutine, and the asserts expect copies at z 1024 and 2048,
		// the second holding 240 buildings.
		Engine.Step(0.02f);
		Assert.Equal(1024, combined.GetChild(240).position.z);
		Assert.Equal(2048, combined.GetChild(241).position.z);
		Assert.Equal(240, combined.GetChild(241).childCount);
	}

	[Fact]
	public void SceneryMovesAtTrainSpeedAndWrapsEvery1024 () {
		SetSpeed(100);
		Transform world = GameObject.Find("WorldToBackgroundCamera").transform;
		Transform player = GameObject.Find("Player").transform;
		// A quaternion with only y = 1 is a half turn about y, which differs from identity, so
		// copying it can be seen.
		Quaternion turned = new Quaternion { y = 1 };
		GameObject.Find("Main Camera").transform.rotation = turned;
		player.localPosition = new Vector3(1, 2, 3);
		world.position = new Vector3(0, 0, 1000);
		Engine.Step(0.02f);
		// At speed 100 a 0.02 s frame moves the world 2 units, from 1000 to 1002.
		Assert.Equal(1002, world.position.z, 3);
		world.position = new Vector3(0, 0, 1023);
		Engine.Step(0.02f);
		// 1023 + 2 = 1025 wraps past 1024 to 1.
		Assert.Equal(1, world.position.z, 3);
		for (int k = 0; k < 4; k++) {
			Transform camera = GameObject.Find("BackgroundCamera" + k).transform;
			// Camera k follows the player's local position, k × 1024 back on z; for k = 2 that is
			// (1, 2, 3 − 2048).
			Assert.Equal(player.localPosition - new Vector3(0, 0, k * 1024), camera.localPosition);
			Assert.Equal(turned, camera.rotation);
		}
	}

	[Fact]
	public void TrainGainsAccelerationPerSecondUpToTopSpeed () {
		Train train = Find<Train>("Train");
		train.topSpeed = 5;
		RunTo(1);
		// With acceleration 3 from BuildScene, the speed is 3 after 1 s and reaches topSpeed 5 at
		// about 1.67 s.
		Assert.Equal(3, Train.GetSpeed(), 3);
		RunTo(3);
		Assert.Equal(5, Train.GetSpeed(), 3);
	}

	[Fact]
	public void MusicPitchFollowsSpeedUpTo4 () {
		AudioSource music = GameObject.Find("Music").audio;
		// speed, pitch
		float[,] cases = { { 0, 0 }, { 2, 0.5f }, { 4, 1 }, { 9, 1 } };
		for (int i = 0; i < cases.GetLength(0); i++) {
			SetSpeed(cases[i, 0]);
			Assert.Equal(cases[i, 1], music.pitch, 3);
		}
	}

	[Fact]
	public void RailSoundPlaysAndFollowsSpeed () {
		AudioSource rails = GameObject.Find("RailsSFX").audio;
		// speed, volume, pitch
		float[,] cases = { { 2.9f, 0, 0.8f }, { 4.5f, 0.5f, 0.8f }, { 6, 1, 0.8f }, { 36, 1, 1.1f }, { 66, 1, 1.4f }, { 90, 1, 1.4f } };
		for (int i = 0; i < cases.GetLength(0); i++) {
			SetSpeed(cases[i, 0]);
			Assert.True(rails.isPlaying);
			Assert.Equal(cases[i, 1], rails.volume, 3);
			Assert.Equal(cases[i, 2], rails.pitch, 3);
		}
	}

	[Fact]
	public void ThunderStrikesWithFlashAndFadingSound () {
		AudioSource sound = GameObject.Find("ThunderSFX").audio;
		Light light = Find<Light>("Thunder");
		RunTo(5.9f);
		Assert.False(sound.isPlaying);
		// No strike before 5.9 s, then the flash flickers near 1000, 150 and 900 and holds from
		// 6.8 s.
		Assert.Equal(0, light.range);
		RunTo(6.1f);
		Assert.True(sound.isPlaying);
		Assert.InRange(sound.pitch, 0.9f, 1.4f);
		Assert.InRange(light.range, 990, 1000);
		RunTo(6.2f);
		Assert.InRange(light.range, 140, 160);
		RunTo(6.3f);
		Assert.InRange(light.range, 890, 910);
		RunTo(6.8f);
		float range = light.range;
		RunTo(7);
		Assert.Equal(range, light.range);
		Assert.Equal(0.5, sound.volume, 2);
		RunTo(8);
		// From 2 s into the strike on, the volume moves by no more than a frame's share of a fade.
		float volume = sound.volume;
		void Fade (float t, double expected) {
			while (Time.time < t - 0.001f) {
				Engine.Step(0.02f);
				Assert.InRange(sound.volume, volume - 0.005f, volume + 0.005f);
				volume = sound.volume;
			}
			Assert.Equal(expected, volume, 2);
		}
		Assert.Equal(1, volume, 2);
		Fade(14, 1);
		Fade(17, 0.5);
		Fade(21, 0);
		Assert.False(sound.isPlaying);
		// The bound of 32 s ends the loop if no second strike comes; the assert expects it by just
		// past 31 s.
		while (!sound.isPlaying && Time.time < 32)
			Engine.Step(0.02f);
		Assert.InRange(Time.time, 21, 31.03f);
	}

	[Fact]
	public void TextureScrollsWithTime () {
		UV_move uv = Find<UV_move>("Sky");
		RunTo(2);
		Vector2 offset = Find<Renderer>("Sky").material.mainTextureOffset;
		// At 2 s, 2 × 0.2 / 4 = 0.1 on x.
		Assert.Equal(Time.time * uv.speed_x / 4, offset.x, 5);
		Assert.Equal(Time.time * uv.speed_y / 4, offset.y, 5);
	}

	[Fact]
	public void FootstepPlaysAfterWalkingFarEnough () {
		Transform player = GameObject.Find("Player").transform;
		AudioSource steps = player.gameObject.audio;
		Engine.Step(0.02f);
		// A move of 1.2 units between frames plays a step; after Stop, a frame without moving
		// leaves it stopped.
		player.position = player.position + new Vector3(0, 0, 1.2f);
		Engine.Step(0.02f);
		Assert.True(steps.isPlaying);
		Assert.InRange(steps.pitch, 0.7f, 1.04f);
		steps.Stop();
		Engine.Step(0.02f);
		Assert.False(steps.isPlaying);
	}

	[Fact]
	public void PlayerOnlyRisesInBumps () {
		Transform player = GameObject.Find("Player").transform;
		float y = 0;
		for (int i = 0; i < 500; i++) {
			Engine.Step(0.02f);
			if (player.position.y != y)
				Assert.InRange(player.position.y - y, 0.199f, 0.301f);
			y = player.position.y;
		}
		Assert.True(y > 0);
	}
}
