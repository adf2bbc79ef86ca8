using UnityEngine;

public class DrawLine : MonoBehaviour {
	/// <summary>
	/// True while the player holds the left mouse button to aim.
	/// </summary>
	public static bool draw;

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			draw = true;
		} else if (Input.GetMouseButtonUp(0)) {
			draw = false;
		}
	}
}
