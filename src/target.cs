using UnityEngine;

public class target : MonoBehaviour {
	private Animator anim;
	private int push = Animator.StringToHash("push");
	void Start () {
		anim = GetComponent<Animator>();
	}
	void OnTriggerEnter(Collider nesne){
		if(nesne.gameObject.tag == "Player"){
			anim.SetTrigger(push);
			// Disabling waits 2 seconds so the push animation can play first. The target count
			// drops only when the target is disabled, and once however often the ball enters.
			if (!IsInvoking ("deleteTarget")) Invoke ("deleteTarget", 2f);
			// Any tag other than "x50" scores as "x100".
			if(this.gameObject.tag == "x50"){
				FlickSoccerController.targetString = "x50";
			}else{
				FlickSoccerController.targetString = "x100";
			}
		}
	}
	void deleteTarget(){		
		FlickSoccerController.targetInt--;
		this.gameObject.SetActive(false);
	}
}
