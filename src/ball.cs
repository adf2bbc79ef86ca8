/*
 * A behaviour with no members, so frames call nothing on it.
 */
using UnityEngine;

public class ball : MonoBehaviour {
}
