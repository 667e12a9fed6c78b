/*
 * Maps a shot point in FreeKscript._gKAnimX and _gKAnimY to one keeper animation trigger. Update
 * polls every frame, and a nonzero X counts as a new point. The first matching zone in the
 * if-chain fires its trigger: X picks the column, with positive X using the sol* triggers and
 * negative X the sag* ones, and Y picks the height. Both values are then cleared, matched or not,
 * so each point is handled once.
 */
using UnityEngine;

public class goalKeeper : MonoBehaviour {
	private Animator anim;
	/// <summary>
	/// Animator parameter hashes; solUst and sagUst serve the high outer zone, |X| above 0.80001
	/// with Y above 0.75001.
	/// </summary>
	private int solUst = Animator.StringToHash ("left");
	private int sagUst = Animator.StringToHash ("right");
	
	private int usttenOut = Animator.StringToHash ("usttenOut");
	private int kaleciUstuYerden = Animator.StringToHash ("kaleciUstuYerden");
	private int kaleciUstuOrta = Animator.StringToHash ("kaleciUstuOrta");
	private int kaleciUstuUst = Animator.StringToHash ("kaleciUstuUst");
	private int solFitiOrta = Animator.StringToHash ("solFitiOrta");
	private int solFitiUstKafa = Animator.StringToHash ("solFitiUstKafa");
	private int solFitiUst = Animator.StringToHash ("solFitiUst");
	private int sagFitiOrta = Animator.StringToHash ("sagFitiOrta");
	private int sagFitiUstKafa = Animator.StringToHash ("sagFitiUstKafa");
	private int sagFitiUst = Animator.StringToHash ("sagFitiUst");
	private int solAlttan = Animator.StringToHash ("solAlttan");
	private int solFitiBodyBlock = Animator.StringToHash ("solFitiBodyBlock");
	private int sagAlttan = Animator.StringToHash ("sagAlttan");
	private int sagFitiBodyBlock = Animator.StringToHash ("sagFitiBodyBlock");
	
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	void Update () {
		// With X exactly 0 nothing runs, and any Y left set stays.
		if(FreeKscript._gKAnimX != 0){
			// Centre column, |X| under 0.35. A value exactly on a bound, such as Y = 0.45999,
			// skips this branch and falls to a later one.
			if( FreeKscript._gKAnimX > -0.35f && FreeKscript._gKAnimX < 0.35f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 0.45999f){
				anim.SetTrigger(kaleciUstuYerden);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > -0.35f && FreeKscript._gKAnimX < 0.35f && FreeKscript._gKAnimY > 0.46f && FreeKscript._gKAnimY < 1.1999f){
				anim.SetTrigger(kaleciUstuOrta);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > -0.35f && FreeKscript._gKAnimX < 0.35 && FreeKscript._gKAnimY > 0.2f && FreeKscript._gKAnimY < 1.45999f){
				anim.SetTrigger(kaleciUstuUst);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > -0.35f && FreeKscript._gKAnimX < 0.35f && FreeKscript._gKAnimY > 1.46f && FreeKscript._gKAnimY < 3.9f){
				anim.SetTrigger(usttenOut);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > 0.35001f && FreeKscript._gKAnimX < 0.8f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 1f){
				anim.SetTrigger(solFitiOrta);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > 0.35001f && FreeKscript._gKAnimX < 0.8f && FreeKscript._gKAnimY > 1.00001f && FreeKscript._gKAnimY < 1.45f){
				anim.SetTrigger(solFitiUstKafa);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > 0.35001f && FreeKscript._gKAnimX < 0.8f && FreeKscript._gKAnimY > 1.45001f && FreeKscript._gKAnimY < 3.9f){
				anim.SetTrigger(solFitiUst);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX < -0.35001f && FreeKscript._gKAnimX > -0.8f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 1f){
				anim.SetTrigger(sagFitiOrta);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX < -0.35001f && FreeKscript._gKAnimX > -0.8f && FreeKscript._gKAnimY > 1.00001f && FreeKscript._gKAnimY < 1.45f){
				anim.SetTrigger(sagFitiUstKafa);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX < -0.35001f && FreeKscript._gKAnimX > -0.8f && FreeKscript._gKAnimY > 1.45001f && FreeKscript._gKAnimY < 3.9f){
				anim.SetTrigger(sagFitiUst);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > 0.80001f && FreeKscript._gKAnimX < 1.5f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 0.75f){
				anim.SetTrigger(solAlttan);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > 1.50001f && FreeKscript._gKAnimX < 5f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 0.75f){
				anim.SetTrigger(solFitiBodyBlock);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX < -0.80001f && FreeKscript._gKAnimX > -1.5f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 0.75f){
				anim.SetTrigger(sagAlttan);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX < -1.50001f && FreeKscript._gKAnimX > -5f && FreeKscript._gKAnimY > 0f && FreeKscript._gKAnimY < 0.75f){
				anim.SetTrigger(sagFitiBodyBlock);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX > 0.80001f && FreeKscript._gKAnimX < 5f && FreeKscript._gKAnimY > 0.75001f && FreeKscript._gKAnimY < 3.9f){
				anim.SetTrigger(solUst);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else if( FreeKscript._gKAnimX < -0.80001f && FreeKscript._gKAnimX > -5f && FreeKscript._gKAnimY > 0.75001f && FreeKscript._gKAnimY < 3.9f){
				anim.SetTrigger(sagUst);
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}else{
				FreeKscript._gKAnimX = 0;
				FreeKscript._gKAnimY = 0;
			}	
		}		
	}
}
