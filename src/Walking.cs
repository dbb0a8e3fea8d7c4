/*
 * Plays a footstep with a random pitch of about 0.7 to 1.03 each time the object travels another
 * 1.1 units.
 */
using UnityEngine;

public class Walking : MonoBehaviour {

	private Vector3 old_position;
	private float distance_walked;
	
	// Use this for initialization
	public void Start () {
		old_position = transform.position;
		distance_walked = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		
		distance_walked += Vector3.Distance(old_position, transform.position);
		
		old_position = transform.position;
		
		if(distance_walked > 1.1f)
		{
			audio.pitch = Random.value / 3 + 0.7f;
			audio.Play();
			// Subtracting instead of zeroing carries leftover distance forward, keeping steps
			// evenly spaced.
			distance_walked -= 1.1f;
		}

	}
}
