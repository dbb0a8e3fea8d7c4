using UnityEngine;

public class MusicHandling : MonoBehaviour {
	
	private Train TrainScript;
	
	// Use this for initialization
	public void Start () {
		TrainScript = gameObject.GetComponent(typeof(Train)) as Train;
	}
	
	// Update is called once per frame
	public void Update () {
		// Pitch rises linearly with speed up to 4, then holds at 1; e.g. speed 2 gives pitch 0.5.
		if(Train.GetSpeed() <= 0)
			audio.pitch = 0;
		
		if(Train.GetSpeed() >= 4)
			audio.pitch = 1;
		else
			audio.pitch = Mathf.Lerp(0,1, Train.GetSpeed()/4);
	}
}
