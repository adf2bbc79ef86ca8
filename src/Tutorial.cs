/*
 * On start, shows the tutorial text and picture for the current level, or sets the game to Playing
 * and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
	public Text label;
	public Image picture;
	public Sprite[] pictures;
	public string[] labels;
	// Use this for initialization
	void Start () {
		int i = mainscript.Instance.currentLevel;
		// Levels 1 to 8 use entries 0 to 7, and levels 11, 15, 17, 26 and 41 use 8 to 12, so both
		// arrays need 13 entries.
		if (i <= 8) {
			label.text = labels [i - 1];
			picture.sprite = pictures [i - 1];
		} else if (i == 11) {
			label.text = labels [8];
			picture.sprite = pictures [8];
		} else if (i == 15) {
			label.text = labels [9];
			picture.sprite = pictures [9];
		} else if (i == 17) {
			label.text = labels [10];
			picture.sprite = pictures [10];
		} else if (i == 26) {
			label.text = labels [11];
			picture.sprite = pictures [11];
		} else if (i == 41) {
			label.text = labels [12];
			picture.sprite = pictures [12];
		} else {
			GamePlay.Instance.GameStatus = GameState.Playing;
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
