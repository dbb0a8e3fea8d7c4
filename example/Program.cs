using System;
using UnityEngine;

// Does the engine's part: builds the scene that the scripts look up and runs frames.
public class Program {

	// Starts an empty scene and builds the objects under the names that the scripts look up.
	public static void BuildScene () {
		Engine.Clear();
		Train train = new GameObject("Train").AddComponent<Train>();
		train.acceleration = 3;
		train.topSpeed = 70;
		
		GameObject player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		player.AddComponent<Walking>();
		player.AddComponent<Player_Move>();
		new GameObject("Main Camera").transform.parent = player.transform;
		
		GameObject world = new GameObject("WorldToBackgroundCamera");
		for (int k = 0; k < 4; k++)
			new GameObject("BackgroundCamera" + k).transform.parent = world.transform;
		
		GameObject chunk = new GameObject("CityChunk");
		// The building's art is missing: a bare GameObject is its placeholder.
		chunk.AddComponent<RandomCity>().prefab_building_0 = new GameObject("Building").transform;
		new GameObject("CityChunkBuildingsCombined").transform.parent = chunk.transform;
		
		new GameObject("ThunderSFX").AddComponent<AudioSource>();
		GameObject thunder = new GameObject("Thunder");
		thunder.AddComponent<Light>();
		thunder.AddComponent<ThunderHandling>();
		
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicHandling>();
		GameObject rails = new GameObject("RailsSFX");
		rails.AddComponent<AudioSource>();
		rails.AddComponent<RailsSFXHandling>();
		
		GameObject sky = new GameObject("Sky");
		sky.AddComponent<Renderer>();
		UV_move uv = sky.AddComponent<UV_move>();
		uv.speed_x = 0.2f;
		uv.speed_y = 0.1f;
	}

	// Runs 30 s of game time at 50 frames a second.
	public static void Main () {
		BuildScene();
		Transform combined = GameObject.Find("CityChunkBuildingsCombined").transform;
		Transform world = GameObject.Find("WorldToBackgroundCamera").transform;
		Transform player = GameObject.Find("Player").transform;
		AudioSource music = GameObject.Find("Music").audio;
		AudioSource rails = GameObject.Find("RailsSFX").audio;
		AudioSource thunder = GameObject.Find("ThunderSFX").audio;
		Light lightning = GameObject.Find("Thunder").GetComponent(typeof(Light)) as Light;
		Material sky = (GameObject.Find("Sky").GetComponent(typeof(Renderer)) as Renderer).material;
		float flash = 0;
		for (int frame = 1; frame <= 1500; frame++) {
			Engine.Step(0.02f);
			// The city is complete once RandomCity's coroutine has made its copies.
			if (frame == 2)
				Console.WriteLine("buildings: " + Count(combined));
			flash = Math.Max(flash, lightning.range);
			if (frame % 50 == 0) {
				Console.WriteLine($"{Time.time,4:0} s  speed {Train.GetSpeed(),5:0.00}  music {music.pitch:0.00}  rails {rails.volume:0.00} {rails.pitch:0.00}  flash {flash,4:0}  thunder {thunder.isPlaying,-5} {thunder.volume:0.00}  world z {world.position.z,7:0.0}  player y {player.position.y:0.00}  step {player.gameObject.audio.pitch:0.00}  offset {sky.mainTextureOffset.x:0.00} {sky.mainTextureOffset.y:0.00}");
				flash = 0;
			}
		}
	}

	// Buildings are the leaves of the hierarchy.
	static int Count (Transform parent) {
		int count = 0;
		for (int i = 0; i < parent.childCount; i++)
			count += parent.GetChild(i).childCount == 0 ? 1 : Count(parent.GetChild(i));
		return count;
	}
}
