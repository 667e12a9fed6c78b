/*
 * Spawns pairs of foto instances at z 45 with random x within ±30: one at height 1.5 to 3.8 and
 * one at 7.2 to 8.
 */
using UnityEngine;

public class flashManager : MonoBehaviour {
	public GameObject foto;
	private float sure = 1f;
		// Update is called once per frame
	void Update () {
			sure -= Time.deltaTime;
			// A pair spawns each frame in the last 0.05 seconds of every one-second cycle, and the
			// reset frame spawns a second pair.
			if(sure < 0.05f)
			{
				Vector3 oran = new Vector3 (Random.Range (-30f, 30f), Random.Range (1.5f, 3.8f), 45);
				Instantiate(foto,oran,transform.rotation);
				Vector3 oran2 = new Vector3 (Random.Range (-30f, 30f), Random.Range (7.2f, 8f), 45);
				Instantiate (foto, oran2, transform.rotation);
			}
			if(sure < 0f)
			{
				sure = 1f;
				Vector3 oran = new Vector3 (Random.Range (-30f, 30f), Random.Range (1.5f, 3.8f), 45);
				Instantiate(foto,oran,transform.rotation);
				Vector3 oran2 = new Vector3 (Random.Range (-30f, 30f), Random.Range (7.2f, 8f), 45);
				Instantiate (foto, oran2, transform.rotation);
			}
	
	}
}
