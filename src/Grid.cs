using UnityEngine;

public class Grid : MonoBehaviour {
	/// <summary>
	/// The ball that sits in this cell.
	/// </summary>
	public GameObject Busy;
}
