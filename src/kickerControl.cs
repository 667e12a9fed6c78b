/*
 * Consumes FreeKscript._kickFree and fires the kicker trigger once per request.
 */
using UnityEngine;

public class kickerControl : MonoBehaviour {
	private Animator anim;
	private int kick = Animator.StringToHash("kicker");
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		if (FreeKscript._kickFree){
			FreeKscript._kickFree = false;
			anim.SetTrigger(kick);
		}
	}
}
