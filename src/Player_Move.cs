/*
 * Each frame, with about one-in-twenty-five odds, lifts the object 0.2 to 0.3 units.
 */
using UnityEngine;

public class Player_Move : MonoBehaviour {

	public void Update () {
		if(Random.value > 0.8f && Random.value < 0.2f)
		{
			Vector3 position = transform.position;
			position.y += 0.2f + Random.value/10;
			transform.position = position;
		}
	}

}
