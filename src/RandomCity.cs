/*
 * Builds a random city once at startup and then keeps four background cameras lined up with the
 * player. Start places mirrored rows of scaled building copies under the object named
 * CityChunkBuildingsCombined. It then waits a frame and clones that group forward along z.
 * LateUpdate copies the main camera's rotation and the player's local position onto four cameras
 * spaced 1024 apart in z, and moves the world-to-background object forward at the train's speed.
 * Every object LateUpdate uses is found by name in Start before its first yield.
 */
using UnityEngine;
using System.Collections;

public class RandomCity : MonoBehaviour {
	
	private Train TrainScript;
	
	public Transform prefab_building_0;
	
	private GameObject CityChunk;
	private GameObject main_camera;
	private GameObject player;
	
	private GameObject bg_camera_0;
	private GameObject bg_camera_1;
	private GameObject bg_camera_2;
	private GameObject bg_camera_3;
	
	private GameObject WorldToBgCam;
	
	// Use this for initialization
	public IEnumerator Start () {
		CityChunk = GameObject.Find("CityChunk");
		GameObject combined = GameObject.Find("CityChunkBuildingsCombined");
		
		main_camera = GameObject.Find("Main Camera");
		player = GameObject.Find("Player");
		
		bg_camera_0 = GameObject.Find("BackgroundCamera0");
		bg_camera_1 = GameObject.Find("BackgroundCamera1");
		bg_camera_2 = GameObject.Find("BackgroundCamera2");
		bg_camera_3 = GameObject.Find("BackgroundCamera3");
		
		WorldToBgCam = GameObject.Find("WorldToBackgroundCamera");
		

		
		TrainScript = gameObject.GetComponent(typeof(Train)) as Train;
		
		Transform temp;
		

		
		
		// Eight rows (z = -0.25, 0.75 … 6.75 times 128) by fifteen columns (x = 128 … 1920) give
		// 120 positions, each with a building on both sides of x = 0, so 240 in all.
		for(float i = -0.25f; i < 7.75f; i+=1)
		{
			for(int j = 1; j < 16; j += 1)
			{
				// Up to ±8 units of jitter on each axis breaks up the regular 128-unit grid.
				float randomX = (Random.value - 0.5f) * 16 + j*128;
				float randomZ = (Random.value - 0.5f) * 16 + i*128;
				// Abs(Sin(i/3)) sets how much size varies per row. For the first row it is about
				// 0.08, so buildings stay near 14 wide and 12 tall. At i = 4.75 it is about 1,
				// allowing widths up to 24 and heights up to 44.
				float randomScaleX = 14 + Random.value * Mathf.Abs(Mathf.Sin(i/3)) * 10;
				float randomScaleZ = 14 + Random.value * Mathf.Abs(Mathf.Sin(i/3)) * 10;
				float randomScaleY = 12 + Random.value * Mathf.Abs(Mathf.Sin(i/3)) * 32;
				
				
				
				temp = (Transform)Instantiate(prefab_building_0, new Vector3(randomX,0,randomZ),Quaternion.identity);
				Vector3 scale = temp.localScale;
				scale.x *= randomScaleX;
				// Height varies most, 12 to 44 times.
				scale.z *= randomScaleZ;
				scale.y *= randomScaleY;
				temp.localScale = scale;
				// The floor of a value up to 3.99 is 0 to 3, so buildings turn only by 0, 90, 180
				// or 270 degrees.
				temp.transform.eulerAngles = new Vector3(0,Mathf.Floor(Random.value * 3.99f)*90,0);
				temp.transform.parent = combined.transform;
				
				
				// The mirrored building at -randomX uses the same scales but keeps the identity
				// rotation.
				temp = (Transform)Instantiate(prefab_building_0, new Vector3(-randomX,0,randomZ),Quaternion.identity);
				scale = temp.localScale;
				scale.x *= randomScaleX;
				scale.z *= randomScaleZ;
				scale.y *= randomScaleY;
				temp.localScale = scale;
				temp.transform.parent = combined.transform;
			}
		}
		// Yielding a plain value waits one frame before the filled group is cloned.
		yield return 10;

		combined = GameObject.Find("CityChunkBuildingsCombined");		

		// Two copies shifted by 1024 and 2048 make a continuous 3072-long strip.
		// Both are cloned before either joins the chunk, so neither holds the other.
		GameObject firstbg = (GameObject)Instantiate(combined, new Vector3(0, 0, 1024),Quaternion.identity);
			
		GameObject secondbg = (GameObject)Instantiate(combined, new Vector3(0, 0, 2048),Quaternion.identity);
		firstbg.transform.parent = combined.transform;
		secondbg.transform.parent = combined.transform;
	}
	
	// Update is called once per frame
	
	public void LateUpdate()
	{
		// LateUpdate runs after every Update this frame, so the values read here are the camera
		// and player positions after they have moved.
		bg_camera_0.transform.rotation = main_camera.transform.rotation;
		bg_camera_0.transform.localPosition = player.transform.localPosition;
		
		
		// Cameras 1 to 3 repeat the same view 1024, 2048 and 3072 units back along z, the same
		// 1024 step used for the clones.
		bg_camera_1.transform.rotation = main_camera.transform.rotation;
		bg_camera_1.transform.localPosition = player.transform.localPosition;
		Vector3 position = bg_camera_1.transform.localPosition;
		position.z -= 1024;
		bg_camera_1.transform.localPosition = position;
		
		bg_camera_2.transform.rotation = main_camera.transform.rotation;
		bg_camera_2.transform.localPosition = player.transform.localPosition;
		position = bg_camera_2.transform.localPosition;
		position.z -= 2048;
		bg_camera_2.transform.localPosition = position;
		
		bg_camera_3.transform.rotation = main_camera.transform.rotation;
		bg_camera_3.transform.localPosition = player.transform.localPosition;
		position = bg_camera_3.transform.localPosition;
		position.z -= 3072;
		bg_camera_3.transform.localPosition = position;
		
		position = WorldToBgCam.transform.position;
		// The step is speed times frame time, so speed counts units per second.
		position.z += Train.GetSpeed() * Time.deltaTime;
		WorldToBgCam.transform.position = position;
		
		// Wrapping by the strip's 1024 repeat step keeps z bounded; for example, 1022 plus a
		// 5-unit step gives 1027, which is reset to 3.
		if(WorldToBgCam.transform.position.z > 1024)
		{
			position = WorldToBgCam.transform.position;
			position.z -= 1024;
			WorldToBgCam.transform.position = position;
		}

	}
}
