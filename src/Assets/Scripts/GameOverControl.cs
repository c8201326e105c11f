/*
 * Start calls AdControl.ShowInterstitialMovie; GameOverTimerStart waits ReturnDelay seconds in a
 * coroutine, then loads the Stage scene.
 */
using UnityEngine;
using System.Collections;

public class GameOverControl : MonoBehaviour {

	public float ReturnDelay = 3.0f;

	void Start () {
		AdControl.ShowInterstitialMovie ();
	}

	public void GameOverTimerStart () {
		StartCoroutine ("ReturnToStage");
	}

	IEnumerator ReturnToStage () {
		yield return new WaitForSeconds (ReturnDelay);
		Application.LoadLevel ("Stage");
	}
}
