/*
 * Mirrors the color of the ball waiting in the catapult onto a set of indicator objects. A
 * coroutine started in Start polls every 0.1 seconds and copies the catapult ball's
 * ColorBallScript color into color. Update starts ballcolor each frame, which waits briefly, turns
 * on the indicator for that color, then overrides it with the indicator for a color ball or fire
 * ball. Both paths reach the catapult through a mainscript component that must sit on the same
 * GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyBall : MonoBehaviour
{
    public GameObject boxC;
    public GameObject ball;
    public bool colorchanged;
    public BallColor color;
    public bool setnow;
    public static MyBall instance;
    public ball b;

    /// <summary>
    /// Indicator slots: indices 0 to 4 match red, green, violet, yellow and blue, 5 the color ball
    /// and 6 the fire ball; ballcolor touches only these seven.
    /// </summary>
    public GameObject[] my = new GameObject[10];

    void Start()
    {
        StartCoroutine(getnewballColor());
    }

    void Update()
    {
        // A new ballcolor coroutine starts every frame, so several run at once, each with its own
        // 0.25 second wait.
        StartCoroutine(ballcolor());
    }

    /// <summary>
    /// Only a color from blue to yellow waits; random and chicken go straight to the special-ball
    /// checks. Only the write to my[0] is guarded by colorchanged, which a concurrent run clears
    /// during the wait when it finds a color or fire ball.
    /// </summary>
    public IEnumerator ballcolor()
    {
        if (color == BallColor.red)
        {
            colorchanged = true;
            yield return new WaitForSeconds(0.25f);
            if (colorchanged)
            {
                my[0].SetActive(true);
            }
            my[1].SetActive(false);
            my[2].SetActive(false);
            my[3].SetActive(false);
            my[4].SetActive(false);
            my[5].SetActive(false);
            my[6].SetActive(false);
        }
        if (color == BallColor.green)
        {
            colorchanged = true;
            yield return new WaitForSeconds(0.25f);
            if (colorchanged)
            {
                my[0].SetActive(false);
            }
            my[1].SetActive(true);
            my[2].SetActive(false);
            my[3].SetActive(false);
            my[4].SetActive(false);
            my[5].SetActive(false);
            my[6].SetActive(false);
        }
        if (color == BallColor.violet)
        {
            colorchanged = true;
            yield return new WaitForSeconds(0.25f);
            if (colorchanged)
            {
                my[0].SetActive(false);
            }
            my[1].SetActive(false);
            my[2].SetActive(true);
            my[3].SetActive(false);
            my[4].SetActive(false);
            my[5].SetActive(false);
            my[6].SetActive(false);
        }
        if (color == BallColor.yellow)
        {
            colorchanged = true;
            yield return new WaitForSeconds(0.25f);
            if (colorchanged)
            {
                my[0].SetActive(false);
            }
            my[1].SetActive(false);
            my[2].SetActive(false);
            my[3].SetActive(true);
            my[4].SetActive(false);
            my[5].SetActive(false);
            my[6].SetActive(false);
        }
        if (color == BallColor.blue)
        {
            colorchanged = true;
            yield return new WaitForSeconds(0.25f);
            if (colorchanged)
            {
                my[0].SetActive(false);
            }
            my[1].SetActive(false);
            my[2].SetActive(false);
            my[3].SetActive(false);
            my[4].SetActive(true);
            my[5].SetActive(false);
            my[6].SetActive(false);
        }

        // Checked after the color branches, so a catapult ball whose sprite is named color_ball
        // ends with only slot 5 active, replacing any color indicator.
        if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy != null)
        {
            if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy.GetComponent<SpriteRenderer>().sprite.name == "color_ball")
            {
                if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy != null)
                {
                    colorchanged = false;
                    my[0].SetActive(false);
                    my[1].SetActive(false);
                    my[2].SetActive(false);
                    my[3].SetActive(false);
                    my[4].SetActive(false);
                    my[5].SetActive(true);
                    my[6].SetActive(false);
                }
            }
        }

        // Same override for a sprite named fire_ball, leaving only slot 6 active.
        if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy != null)
        {
            if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy.GetComponent<SpriteRenderer>().sprite.name == "fire_ball")
            {
                if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy != null)
                {
                    colorchanged = false;
                    my[0].SetActive(false);
                    my[1].SetActive(false);
                    my[2].SetActive(false);
                    my[3].SetActive(false);
                    my[4].SetActive(false);
                    my[5].SetActive(false);
                    my[6].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Loops for the object's lifetime, refreshing color ten times a second.
    /// </summary>
    public IEnumerator getnewballColor()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            setnow = true;
            getBallColor();
        }
    }

    /// <summary>
    /// When the catapult is empty, ball and color keep their previous values; otherwise the ball
    /// must carry a ColorBallScript.
    /// </summary>
    public void getBallColor()
    {
        if (gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy != null)
        {
            ball = gameObject.GetComponent<mainscript>().boxCatapult.GetComponent<Grid>().Busy;

            color = ball.GetComponent<ColorBallScript>().mainColor;
        }
    }

    /// <summary>
    /// Waits five seconds and logs only when boxC's grid holds no ball; otherwise it ends at once.
    /// </summary>
    IEnumerator check()
    {
        if (boxC.GetComponent<Grid>().Busy == null)
        {
            yield return new WaitForSeconds(5);
            Debug.Log("null .....");
        }
    }
}
