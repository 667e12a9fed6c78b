/*
 * In the "wall" level, sets the jump trigger on every frame while FreeKscript._gKAnimX is nonzero.
 */
using UnityEngine;

public class baraj2 : MonoBehaviour {
	private Animator anim;
	private int jump = Animator.StringToHash("jump");
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	void Update () {
		if (FlickSoccerController.level == "wall") {
			if(FreeKscript._gKAnimX != 0){
				anim.SetTrigger(jump);
			}
		}
	}
}
