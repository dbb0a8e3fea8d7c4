/*
 * Scrolls the renderer's main texture offset at a quarter of speed_x and speed_y per second.
 */
using UnityEngine;

public class UV_move : MonoBehaviour {

	public float speed_x;
	public float speed_y;

	// Update is called once per frame
	public void Update () {

		// The offset is computed from total time rather than accumulated; speed_x 2 at 10 s gives
		// 5.
		float scroll_offset = Time.time * speed_x /4;
		Vector2 offset = renderer.material.mainTextureOffset;
		offset.x = scroll_offset;
		renderer.material.mainTextureOffset = offset;
		
		scroll_offset = Time.time * speed_y /4;
		offset = renderer.material.mainTextureOffset;
		offset.y = scroll_offset;
		renderer.material.mainTextureOffset = offset;

}
}
