/*
 * Tracks mesh-tagged colliders that enter this object's trigger: each one is added to touchedSet
 * and copied into collidedObjects, and Update then turns those into their Grid's Busy objects in
 * busyObjects. When the entering collider is itself a trigger, a coroutine waits, then checks that
 * busyObjects slots 1 to 6 are each empty or share this object's name. If they do, it sets the
 * game to WaitForChicken, flies the object away along curves, destroys it and counts the drop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FreeChicken2 : MonoBehaviour {

	/// <summary>
	/// Seven slots each; touchedSet.CopyTo fills them with the first seven meshes stored, and a slot
	/// left empty stays null.
	/// </summary>
	public GameObject[] busyObjects = new GameObject[7];
	public GameObject[] collidedObjects = new GameObject[7];
	public HashSet<GameObject> touchedSet = new HashSet<GameObject>();
	/// <summary>
	/// Static, so it is shared by every instance; it is set when any chicken is destroyed, and
	/// nothing here clears it.
	/// </summary>
	public static bool isDestroyed = false;
	public int DroppedCount = 0;
	public Animator anim1;
	private bool triggered = false;
	private bool trig = false;
	private int m;
	private int b;
	void Start () {
		anim1 = GetComponent<Animator>();
	}
	void Update () {
		if (GamePlay.Instance.GameStatus == GameState.Ready) {
			// Reloads the controller and restarts eggflying on every frame the status stays Ready.
			anim1.runtimeAnimatorController = Resources.Load("9") as RuntimeAnimatorController;
			anim1.Play("eggflying");
		}
		if(triggered == true){
			for(m = 0; m < collidedObjects.Length; m++){
				// Maps each collided mesh to its Grid's Busy object, and empty slots stay null;
				// triggered is cleared, so this runs once per trigger.
				busyObjects[m] = collidedObjects [m] == null ? null : collidedObjects [m].GetComponent<Grid> ().Busy;
				triggered = false;
			}
		}
	}
	public void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.tag == "Mesh") {
			touchedSet.Add (c.gameObject);
			touchedSet.CopyTo(collidedObjects, 0, collidedObjects.Length);
			triggered = true;
			trig = true;
			if (c.isTrigger == true) {
				StartCoroutine (checkAllSame ());
			}
		}
	}
	IEnumerator checkAllSame()
	{
		// The wait lets Update refresh busyObjects before the checks below read them.
		yield return new WaitForSeconds (2f);
		for(b = 0; b < 1; b++){
			if(busyObjects[1] == null || busyObjects[1].gameObject.name == this.gameObject.name){
				if(busyObjects[2] == null || busyObjects[2].gameObject.name == this.gameObject.name){
					if(busyObjects[3] == null || busyObjects[3].gameObject.name == this.gameObject.name){
						if(busyObjects[4] == null || busyObjects[4].gameObject.name == this.gameObject.name){
							if(busyObjects[5] == null || busyObjects[5].gameObject.name == this.gameObject.name){
								if(busyObjects[6] == null || busyObjects[6].gameObject.name == this.gameObject.name){
									touchedSet.Remove(this.gameObject);
									touchedSet.Clear ();
									GamePlay.Instance.GameStatus = GameState.WaitForChicken;
									GameObject chick1 = this.gameObject;
									float startTime = Time.time;
									chick1.GetComponent<SpriteRenderer>().sortingLayerName="UI layer";
									Vector3 targetPos = new Vector3(2.3f, 6, 0);
									AnimationCurve curveX = new AnimationCurve(new Keyframe(0, chick1.transform.position.x),
									                                           new Keyframe(1, targetPos.x));
									
									AnimationCurve curveY = new AnimationCurve(new Keyframe(0, chick1.transform.position.y),
									                                           new Keyframe(1, targetPos.y));
									// Adds a dip, so at 0.2 s the object is 1 unit below its start
									// before it rises toward (2.3, 6).
									curveY.AddKey(0.2f,chick1.transform.position.y-1f);
									float distCovered = 0;
									// Lerp to the target position
									while(distCovered<0.9f)
									{
										// Elapsed seconds serve as curve time; the loop ends after
										// about 0.9 s, just short of the final key at 1.
										distCovered = Time.time - startTime;
										chick1.transform.position = new Vector3(
											curveX.Evaluate(distCovered),
											curveY.Evaluate(distCovered),0);
										
										yield return new WaitForEndOfFrame();
									}
									Debug.Log("destroy" + DroppedCount);
									Destroy(chick1);
									isDestroyed = true;
									DroppedCount = DroppedCount + 1;
									count ();
									break;
								}
							}
						}
					}
				}
			}
		}
	}
	void count(){
		if (isDestroyed == true) {
			// Every seventh counted drop adds one to TargetCounter and restarts the count at zero.
			if (DroppedCount >= 7) {
				mainscript.Instance.TargetCounter += 1;
				DroppedCount = 0;
			}
		}
	}
	

}
