using UnityEngine;

public class Train : MonoBehaviour {
	
	public float acceleration;
	public float topSpeed;
	
	private static float speed;
	
	// Speed in units per second.
	public static float GetSpeed () {
		return speed;
	}
	
	// Use this for initialization
	public void Start () {
		speed = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		// Gains acceleration per second, up to topSpeed.
		speed = Mathf.Min(speed + acceleration * Time.deltaTime, topSpeed);
	}
}
