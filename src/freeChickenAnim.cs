/*
 * Picks the chicken's animation each frame: jump once the game is won, aimpos while DrawLine.draw
 * is set, and New Animation otherwise.
 */
using UnityEngine;

public class freeChickenAnim : MonoBehaviour
{
    private bool d;
    public Animator anim;
    public Animator anim1;

    private void Start()
    {
        // Both fields get the same Animator from this object, replacing any Inspector assignments.
        anim = GetComponent<Animator>();
        anim1 = GetComponent<Animator>();
    }

    private void Update()
    {
        if (GamePlay.Instance.GameStatus == GameState.Win)
        {
            anim.Play("jump");
        }
        else if (DrawLine.draw)
        {
            anim1.Play("aimpos");
        }
        else if (!DrawLine.draw)
        {
            anim1.Play("New Animation");
        }
    }
}
