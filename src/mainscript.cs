using UnityEngine;

public class mainscript : MonoBehaviour {
	public static mainscript Instance;
	public int TargetCounter;
	public int currentLevel;
	/// <summary>
	/// The catapult's cell: its Grid holds the ball to be shot next.
	/// </summary>
	public GameObject boxCatapult;

	void Awake () {
		Instance = this;
	}
}
