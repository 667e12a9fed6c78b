/*
 * Fires the wall's jump trigger every frame in wall mode once a kick has recorded a nonzero keeper
 * x.
 */
using UnityEngine;

public class baraj : MonoBehaviour {
	private Animator anim;
	private int jump  = Animator.StringToHash("jump");

	void Start () {
		anim = GetComponent <Animator> ();
	}
	
	void Update () {
		if((FlickSoccerController.level == "wall") && (FreeKscript._gKAnimX != 0))
		{
			anim.SetTrigger(jump);
		}
	}
}
