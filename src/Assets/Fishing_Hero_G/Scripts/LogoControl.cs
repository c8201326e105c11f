/*
 * On start, waits until the end of the frame and then loads the "Main" scene; PelvotiaLogo adds a
 * two-second wait first.
 */
using UnityEngine;
using System.Collections;

public class LogoControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine("VelrenoLogo");
	}
	
	private IEnumerator PelvotiaLogo() {

		yield return new WaitForSeconds(2.0f);

		StartCoroutine("VelrenoLogo");
		
	}
	
	private IEnumerator VelrenoLogo() {
		
		yield return new WaitForEndOfFrame();
		
		Application.LoadLevel("Main");
		
	}
	
	
}
