/*
 * Controls a purchase screen. Start sets the background atlas by system language and shows the
 * banner ad. Each *Start method asks the Unibill object to buy a product by name, and the matching
 * *End method grants the reward. ComeBackGame tears the screen down and sets the time scale back
 * to 1.
 */
using UnityEngine;

public class InAppControl : MonoBehaviour {
	public UIAtlas KoreaText;
	public UIAtlas EnglishText;
	public UIAtlas JapaneseText;
	public GameObject loadingPage;
	public GameObject NGUI;
	public GameObject InappControl;
	// Use this for initialization
	void Start () {
		// Languages other than Korean and Japanese use the English atlas.
		if (Application.systemLanguage.ToString () == "Korean") {
			GameObject.Find("InAppBG").GetComponent<UISprite> ().atlas = KoreaText;
		} else if (Application.systemLanguage.ToString () == "Japanese") {
			GameObject.Find("InAppBG").GetComponent<UISprite> ().atlas = JapaneseText;
		} else {
			GameObject.Find("InAppBG").GetComponent<UISprite> ().atlas = EnglishText;
		}
		AdControl.ShowBanner ();
	}
	
	public void LeftInAppStart()
	{
		GameObject.Find("Unibill").SendMessage("noads");
	}
	
	/// <summary>
	/// The ad-free choice is held both in the static AdControl.RemoveAds flag and in the persisted
	/// "RemoveAds" preference.
	/// </summary>
	public void LeftInAppEnd()
	{
		AdControl.RemoveAds = true;
		PlayerPrefs.SetInt ("RemoveAds", 1);
		AdControl.HideBanner();
	}
	
	public void CenterInAppStart()
	{
		GameObject.Find("Unibill").SendMessage("plus5000000");
	}

	public void CenterInAppEnd()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "bingo_coin");
		// Coins are added only while the total is below 2,000,000,000. The largest possible
		// result, 1,999,999,999 + 11,000,000 = 2,010,999,999, still fits in an int (maximum
		// 2,147,483,647).
		if (PlayerPrefs.GetInt ("TotalMoney") < 2000000000) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 5000000);
		}
	}

	/// <summary>
	/// Destroys the three assigned objects of this screen and sets Time.timeScale to 1, so
	/// time-scaled gameplay runs at normal speed.
	/// </summary>
	public void ComeBackGame()
	{
		AdControl.HideBanner ();
		Destroy (NGUI);
		Destroy (InappControl);
		Destroy (loadingPage);
		Time.timeScale = 1.0f;
	}
	
	public void RightInAppStart()
	{
        GameObject.Find("Unibill").SendMessage("plus11000000");
	}

	public void RightInAppEnd()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "bingo_coin");
		if (PlayerPrefs.GetInt ("TotalMoney") < 2000000000) {
			PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 11000000);
		}
	}

	public void OpenInAppEnd()
	{
	}

	public void CloseInApp()
	{
	}

	public void TapjoyOpen()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		GameObject.Find ("TapjoyPlugin").SendMessage ("TapjoyOpen");
	}

	public void TapjoyClose()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		GameObject.Find ("TapjoyPlugin").SendMessage ("TapjoyPopUpClose");
	}

}
