/*
 * Reacts to tagged triggers: parks the body and tells the vehicle's HUD script it reached the end,
 * briefly slows time, or records a crash and loads the game-over scene.
 */
using UnityEngine;
using System.Collections;

public class KinamaticController : MonoBehaviour {

    public HudCameraScript hudscript;
    public GameObject Vehicle;
    void Start (){
         hudscript = Vehicle.GetComponent<HudCameraScript>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EndPoint")
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            hudscript.endPosition = true;
        }
        if (other.gameObject.tag == "slow" )
        {
            Time.timeScale = 0.1f;
            // WaitForSeconds counts scaled time, so at 0.1 the 0.5 s wait takes about five real
            // seconds.
            StartCoroutine (slowmotion ());
        }
		if (other.gameObject.tag == "newWater" ) {
			PlayerPrefs.SetString("GameOver", "Crash");
			// Time scale is reset before loading, so a crash during slow motion does not carry 0.1
			// into the next scene.
			Time.timeScale = 1f;
			Application.LoadLevel("Game Over");
		}
    }

	IEnumerator slowmotion(){
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1f;
		StopCoroutine(slowmotion());
	}

}
