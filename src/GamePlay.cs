using UnityEngine;

public class GamePlay : MonoBehaviour {
	public static GamePlay Instance;
	/// <summary>
	/// A level begins Ready; Tutorial moves a level without a tutorial on to Playing.
	/// </summary>
	public GameState GameStatus = GameState.Ready;
	public bool gameover;

	void Awake () {
		Instance = this;
	}
}
