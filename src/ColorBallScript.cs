/*
 * Tags a ball object with the BallColor it was made with.
 */
using UnityEngine;

public class ColorBallScript : MonoBehaviour {
	public BallColor mainColor;
}
