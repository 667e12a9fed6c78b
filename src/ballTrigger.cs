/*
 * Turns the ball's trigger and collision contacts into FlickSoccerController state. Goal and miss
 * zones set the result flags and stuation, and bonus zones copy their tag into extraString.
 */
using UnityEngine;

public class ballTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider nesne) {

		if(nesne.gameObject.tag == "Goal")
		{
			FlickSoccerController.Goal = true;
			FlickSoccerController.stuation = "goal";
			if(FlickSoccerController.level != "target")
			{
				soundManager.goalSoundAct = true;
			}
		}
		if(nesne.gameObject.tag == "Miss")
		{
			FlickSoccerController.Miss = true;
			FlickSoccerController.stuation = "miss";
		}
		if(nesne.gameObject.tag == "extraTime")
		{
			FlickSoccerController.extraString = "extraTime";
		}
		if(nesne.gameObject.tag == "x2")
		{
			FlickSoccerController.extraString = "x2";
		}
		if(nesne.gameObject.tag == "x5")
		{
			FlickSoccerController.extraString = "x5";
		}
		if(nesne.gameObject.tag == "x10")
		{
			FlickSoccerController.extraString = "x10";
		}
		if(nesne.gameObject.tag == "x90")
		{
			FlickSoccerController.extraString = "x90";
		}
		if(nesne.gameObject.tag == "x30")
		{
			FlickSoccerController.extraString = "x30";
		}
	}

	private float touchTime = 2.5f;

	void Update ()
	{
		touchTime -= Time.deltaTime;
	}

	void OnCollisionEnter(Collision nesne) 
	{
		// A "touch" contact counts only before any result and at least 2.5 seconds after the
		// previous one; each counted contact restarts that cooldown.
		if(nesne.gameObject.tag == "touch" && !FlickSoccerController.Goal && !FlickSoccerController.Miss && touchTime < 0)
		{
			Invoke ("didMiss", 0.2f);
			touchTime = 2.5f;
		}
	}

	void didMiss()
	{
		// A miss is marked only if the ball is still short of z 45 after the 0.2-second delay.
		if (transform.position.z < 45f){
			FlickSoccerController.Miss = true;
			soundManager.missSoundAct = true;
		}
	}
}
