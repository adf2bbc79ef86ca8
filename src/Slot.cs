using UnityEngine;

public class Slot : MonoBehaviour {
	/// <summary>
	/// Public so the id can be set per slot in the Inspector.
	/// </summary>
	public string id;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
