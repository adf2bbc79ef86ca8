/*
 * Each frame checks whether the level's target count is reached, switching the game to Win, or
 * whether the game is already over, showing panel g; in every other case g is hidden after 0.1
 * seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class pauseScript : MonoBehaviour
{
    public static pauseScript instance;
    public GameObject g;
    public bool c;
    public int i;

    private void Start()
    {
    }

    private void Update()
    {
        StartCoroutine(ShowSettings1());
    }

    private IEnumerator ShowSettings1()
    {
        // Rounded needs 4 targets and Vertical 6; Animals keeps the previous i, which starts at
        // zero.
        if (LevelData.mode == ModeGame.Rounded)
            i = 4;
        else if (LevelData.mode == ModeGame.Vertical)
            i = 6;
        if (mainscript.Instance.TargetCounter == i)
        {
            c = false;
            GamePlay.Instance.gameover = false;
            GamePlay.Instance.GameStatus = GameState.Win;
        }

        else if (mainscript.Instance.TargetCounter != i && GamePlay.Instance.gameover)
        {
            c = true;
            GamePlay.Instance.gameover = true;
        }

        // Example: Vertical with TargetCounter 6 gives Win, leaving c false, so g is hidden.
        if (GamePlay.Instance.gameover && c)
        {
            Debug.Log("calling pause");
            g.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
            g.SetActive(false);
        }
    }
}
