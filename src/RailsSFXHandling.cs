/*
 * Sets the attached audio source's volume and pitch each frame from the train's speed.
 */
using UnityEngine;

public class RailsSFXHandling : MonoBehaviour {
	
	private Train TrainScript;
	
	// Use this for initialization
	public void Start () {
		TrainScript = gameObject.GetComponent(typeof(Train)) as Train;
		audio.Play();
	}
	
	// Update is called once per frame
	public void Update () {
		// Silent below speed 3, then fading in linearly to full volume at speed 6.
		if(Train.GetSpeed() < 3)
			audio.volume = 0;
		else
			if(Train.GetSpeed() < 6)
				audio.volume = Mathf.Lerp(0f, 1f, (Train.GetSpeed() - 3f) / 3f);
			else
				audio.volume = 1f;
		
		
		// Pitch rises from 0.8 to 1.4 across speeds 6 to 66; for example, speed 36 gives Lerp(0.8,
		// 1.4, 0.5) = 1.1.
		if(Train.GetSpeed() < 6)
			audio.pitch = 0.8f;
		else
			if(Train.GetSpeed() < 66)
				audio.pitch = Mathf.Lerp(0.8f, 1.4f, (Train.GetSpeed() - 6) / 60f);
			else
				audio.pitch = 1.4f;
				
	}
}
