/*
 * Starts AdStorePlugin tracking when the object starts and keeps the object alive across scene
 * loads; each public button handler reports one named event through doEvent and logs it.
 */
using UnityEngine;

public class AdStoreStart : MonoBehaviour {
	
	void Start () 
	{
		// The object survives scene changes, so these handlers remain available after a new scene
		// loads.
		DontDestroyOnLoad(gameObject);
		
		AdStorePlugin.setConfig("AdvertisingID",true);
		//새 명령어로 배포 시에는 ac.track(적립캠페인, "app key", "urlscheme");로 해줘야한다 (app key는 필수 입력임)
		//하나만배포하는경우
		AdStorePlugin.track("", "YOUR_ADSTORE_APP_KEY", "dondon://");
	}
	
	public void AdStoreBuy5Gold ()
	{
		AdStorePlugin.doEvent("", "YOUR_ADSTORE_APP_KEY", "buy5gold");
		Debug.Log("AdStoreBuy5Gold");
	}
	
	public void AdStoreBuy10Gold ()
	{
		AdStorePlugin.doEvent("", "YOUR_ADSTORE_APP_KEY", "buy10gold");
		Debug.Log("AdStoreBuy10Gold");
	}

	public void AdStoreNoAd ()
	{
		AdStorePlugin.doEvent("", "YOUR_ADSTORE_APP_KEY", "buynoad");
		Debug.Log("AdStoreNoAd");
	}

	public void AdStoreTapjoy ()
	{
		AdStorePlugin.doEvent("", "YOUR_ADSTORE_APP_KEY", "tapjoy");
		Debug.Log("AdStoreTapjoy");
	}

	public void AdStoreLine ()
	{
		AdStorePlugin.doEvent("", "YOUR_ADSTORE_APP_KEY", "line");
		Debug.Log("AdStoreLine");
	}

}
