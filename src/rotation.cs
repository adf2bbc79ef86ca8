/*
 * Rotates this object to aim from bottom toward the cursor while the left mouse button is held,
 * and snaps it back to 180 degrees on release.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
    public bool draw;
    public Transform bottom;
    public Transform up;
    private Vector3 v;
    public float addAngle;

    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            draw = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            draw = false;
            transform.localEulerAngles = new Vector3(0, 0, 180);
        }

        if (draw)
        {
            var pos = Camera.main.WorldToScreenPoint(bottom.position);
            var dir = Input.mousePosition - pos;
            var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;


            // Only cursor positions above bottom apply: a cursor straight up gives angle 90, so
            // the rotation is 90 plus addAngle; below that line, the last rotation stays.
            if (angle > 0f && angle < 180f)
            {
                var rot = Quaternion.AngleAxis(angle + addAngle, Vector3.forward);
                transform.rotation = rot;
            }
        }
    }
}
