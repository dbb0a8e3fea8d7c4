/*
 * Triggers timed lightning and thunder strikes. Each strike flickers this object's light range and
 * fades the thunder sound in and out, with both envelopes timed from the strike's scheduled
 * moment.
 */
using UnityEngine;

public class ThunderHandling : MonoBehaviour {

	private Train TrainScript;
	/// <summary>
	/// The first strike comes at 6 s. Each later one is scheduled 15 to 25 s after the previous
	/// scheduled time, not after the frame that fired it.
	/// </summary>
	private float nextThunder = 6f;
	private float currentThunder;
	private bool thunder;
	private bool lightning;
	private GameObject thunderSFX;
	

	// Use this for initialization
	public void Start () {
		thunderSFX = GameObject.Find("ThunderSFX");
		TrainScript = gameObject.GetComponent(typeof(Train)) as Train;
	}
	
	// Update is called once per frame
	public void Update () {
		if(Time.time > nextThunder)
		{
			thunder = true;
			lightning = true;
			// Pitch varies randomly from 0.9 to 1.4.
			thunderSFX.audio.pitch = Random.value / 2 + 0.9f;
			thunderSFX.audio.Play();
			currentThunder = nextThunder;
			nextThunder += 15f + Random.value * 10.0f;
		}
		
		if(lightning)
		{
			// The range climbs to 1000 in 0.1 s, drops to 150, jumps to 900, then fades out over
			// 0.4 s; at 0.05 s it is 500.
			if(Time.time - currentThunder < 0.1)
			{
				light.range = Mathf.Lerp(0,1000,(Time.time - currentThunder)*10);
				
			} else
			if(Time.time - currentThunder < 0.2)
			{
				light.range = Mathf.Lerp(1000,150,(Time.time - currentThunder - 0.1f)*10);
				
			} else
			if(Time.time - currentThunder < 0.3)
			{
				light.range = Mathf.Lerp(150,900,(Time.time - currentThunder - 0.2f)*10);
				
			} else
			if(Time.time - currentThunder < 0.7)
			{
				light.range = Mathf.Lerp(900,0,(Time.time - currentThunder - 0.3f)*2.5f);
				
			} else
			if(Time.time - currentThunder > 0.7)
			{
				lightning = false;
				
			}
		}
		
		/*	OTHER THUNDER SFX: (arith./gain)
		 
			0 - 2s 		0 > 1
			2 - 2.4s	1
			8 - 14s		1 > 0
	 
	 	*/
		if(thunder)
		{
			if(Time.time - currentThunder <= 2)
			{
				thunderSFX.audio.volume = Mathf.Lerp(0,1,(Time.time - currentThunder)/ 2);
			} else
			if(Time.time - currentThunder < 2.4)
			{
				thunderSFX.audio.volume = 1;
			} else
			if(Time.time - currentThunder > 8f)
			{
				if(Time.time - currentThunder > 8 && Time.time - currentThunder <= 14)
				{
					// At 11 s after the strike, the volume is Lerp(1, 0, 0.5) = 0.5.
					thunderSFX.audio.volume = Mathf.Lerp(1,0,(Time.time - currentThunder - 8)/ 6);
				} else
				if (Time.time - currentThunder < 15)
				{
					// Stopping and clearing the flag ends the sound until the next strike.
					thunderSFX.audio.volume = 0;
					thunderSFX.audio.Stop();
					thunder = false;
				}
					
			}
			
		}
	}
}
