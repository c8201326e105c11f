/*
 * Runs the title screen: on start it opens an icon through the GameFeat object, shows an
 * interstitial ad, sets up sound preferences, starts the opening music, picks text atlases by
 * system language and loads the booking-code list. The public methods are button handlers. They
 * open or close the sound, ranking, code-entry and princess panels. They store music and effect
 * choices in PlayerPrefs and pass other work to scene objects by SendMessage. The sprites on the
 * sound panels are always rebuilt from the stored "MusicSound" and "EffectSound" values. CodeCheck
 * relies on CodeList, which only Start fills.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour {

	public int SoundSetting;
	public int RankingSetting;
	public GameObject LoadingPage;
	public GameObject SoundSet;
	public GameObject RankingSet;
	public GameObject CodeSet;
	/// <summary>
	/// One entry per line of the BookingCode text resource; Start fills it and CodeCheck searches
	/// it.
	/// </summary>
	string[] CodeList;

	public UIAtlas KoreaText;
	public UIAtlas JapaneseText;
	public UIAtlas EnglishText;
	private AndroidJavaClass plugin;
	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject activity;

	/// <summary>
	/// Starts the coroutine by its string name, so StopCoroutine("EndingTest") can stop it.
	/// </summary>
	public void EndingStart()
	{
		StartCoroutine ("EndingTest");
	}

	/// <summary>
	/// Timeline: ending, light and card animations start together; at 2.5 s the result card appears
	/// and the card animation stops; at 3.5 s the light animation stops; at 6.5 s the card is
	/// hidden and EndingAnimation is told the ending is over.
	/// </summary>
	IEnumerator EndingTest()
	{
		GameObject.Find ("EndingAnimation").SendMessage("EndingStart");
		GameObject.Find ("Camera").GetComponent<Animator> ().SetBool ("LightAni", true);
		GameObject.Find ("CardAnimation").GetComponent<Animator> ().SetBool ("CardAni", true);
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("CardResult").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Card/00_card");
		GameObject.Find ("CardResult").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("CardAnimation").GetComponent<Animator> ().SetBool ("CardAni", false);
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("Camera").GetComponent<Animator> ().SetBool ("LightAni", false);
		yield return new WaitForSeconds (3.0f);
		GameObject.Find ("CardResult").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("EndingAnimation").SendMessage ("EndingEnd");
	}

	// Use this for initialization
	void Start () {
		GameObject.Find ("GameFeat").SendMessage ("GameFeatIconOpen");
		AdControl.ShowMainInterstitialMovie ();
		// GetInt returns 0 for a missing key, so both sounds are forced on while "FirstGame" reads
		// 0; this method never writes "FirstGame" itself.
		if (PlayerPrefs.GetInt("FirstGame") == 0) {
			PlayerPrefs.SetInt ("EffectSound", 1);
			PlayerPrefs.SetInt ("MusicSound", 1);
		}
		// Only the first AudioSource on SoundManager whose clip is named "S_Openning" is enabled;
		// the loop stops after that match.
		if (PlayerPrefs.GetInt ("MusicSound") == 1) {
			AudioSource[] asList = GameObject.Find ("SoundManager").GetComponents<AudioSource> ();
			for (int i = 0; i < asList.Length; i++)
			{
				if ("S_Openning" == asList[i].clip.name)
				{
					asList[i].enabled = true;
					break;
				}
			}
		}

		// The SystemLanguage enum name is compared as a string; any language other than Korean or
		// Japanese falls back to the English atlas.
		if (Application.systemLanguage.ToString () == "Korean") {
			GameObject.Find("GoogleButton").GetComponent<UISprite> ().atlas = KoreaText;
			GameObject.Find("HomePageButton").GetComponent<UISprite> ().atlas = KoreaText;
			GameObject.Find("FailMessage").GetComponent<UISprite> ().atlas = KoreaText;
			GameObject.Find("OkMessage").GetComponent<UISprite> ().atlas = KoreaText;
			GameObject.Find("PrincessMessage").GetComponent<UISprite> ().atlas = KoreaText;
			// Child index 1 of CodeSet is set by index rather than found by name, so reordering
			// CodeSet's children changes which sprite gets the atlas.
			CodeSet.transform.GetChild(1).GetComponent<UISprite> ().atlas = KoreaText;
		} else if (Application.systemLanguage.ToString () == "Japanese") {
			GameObject.Find("GoogleButton").GetComponent<UISprite> ().atlas = JapaneseText;
			GameObject.Find("HomePageButton").GetComponent<UISprite> ().atlas = JapaneseText;
			GameObject.Find("FailMessage").GetComponent<UISprite> ().atlas = JapaneseText;
			GameObject.Find("OkMessage").GetComponent<UISprite> ().atlas = JapaneseText;
			GameObject.Find("PrincessMessage").GetComponent<UISprite> ().atlas = JapaneseText;
			CodeSet.transform.GetChild(1).GetComponent<UISprite> ().atlas = JapaneseText;
		} else {
			GameObject.Find("GoogleButton").GetComponent<UISprite> ().atlas = EnglishText;
			GameObject.Find("HomePageButton").GetComponent<UISprite> ().atlas = EnglishText;
			GameObject.Find("FailMessage").GetComponent<UISprite> ().atlas = EnglishText;
			GameObject.Find("OkMessage").GetComponent<UISprite> ().atlas = EnglishText;
			GameObject.Find("PrincessMessage").GetComponent<UISprite> ().atlas = EnglishText;
			CodeSet.transform.GetChild(1).GetComponent<UISprite> ().atlas = EnglishText;
		}

		// Loaded by resource name from a Resources folder; the cast assumes the asset is a
		// TextAsset.
		TextAsset txtasset =  (TextAsset)Resources.Load("BookingCode");
		string TextLines = txtasset.text;
		// Splitting on '\n' alone keeps any '\r' at the end of each line; CodeCheck removes it
		// with Trim.
		CodeList = TextLines.Split('\n');
		AdControl.HideBanner ();
	}

	/// <summary>
	/// The opening music is switched off before the scene changes, and the loading page is shown
	/// while LoadLevel replaces the scene with "Stage".
	/// </summary>
	public void GameLoad()
	{
		AudioSource[] asList = GameObject.Find ("SoundManager").GetComponents<AudioSource> ();
		for (int i = 0; i < asList.Length; i++)
		{
			if ("S_Openning" == asList[i].clip.name)
			{
				asList[i].enabled = false;
				break;
			}
		}
		GameObject.Find ("GameFeat").SendMessage ("GameFeatIconClose");
		LoadingPage.SetActive (true);
		Application.LoadLevel ("Stage");
	}

	public void GameQuit()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Hides and disables the four main menu buttons (sprite and collider), then enables every
	/// object tagged "SoundSetting".
	/// </summary>
	public void GameSound()
	{
		SoundSetting = 1;
		GameObject.Find ("StartButton").GetComponent<UISprite>().enabled = false;
		GameObject.Find ("StartButton").collider.enabled = false;

		GameObject.Find ("RankingButton").GetComponent<UISprite>().enabled = false;
		GameObject.Find ("RankingButton").collider.enabled = false;
		
		GameObject.Find ("SoundButton").GetComponent<UISprite>().enabled = false;
		GameObject.Find ("SoundButton").collider.enabled = false;
		
		GameObject.Find ("ExitButton").GetComponent<UISprite>().enabled = false;
		GameObject.Find ("ExitButton").collider.enabled = false;

		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("SoundSetting");

		foreach(GameObject go in gos)
		{
			go.GetComponent<UISprite>().enabled = true;
			go.collider.enabled = true;
		}

		// Shows one of the paired on/off sprites from the stored value; a value other than 0 or 1
		// leaves both sprites as they were.
		if(PlayerPrefs.GetInt("MusicSound")== 1)
		{		
			GameObject.Find ("MusicOn").GetComponent<UISprite>().enabled = true;	
			GameObject.Find ("MusicOff").GetComponent<UISprite>().enabled = false;
		}
		else if(PlayerPrefs.GetInt("MusicSound")== 0)
		{		
			GameObject.Find ("MusicOn").GetComponent<UISprite>().enabled = false;	
			GameObject.Find ("MusicOff").GetComponent<UISprite>().enabled = true;
		}
		if(PlayerPrefs.GetInt("EffectSound")== 1)
		{		
			GameObject.Find ("SoundEffectOn").GetComponent<UISprite>().enabled = true;
			GameObject.Find ("SoundEffectOff").GetComponent<UISprite>().enabled = false;
		}
		else if(PlayerPrefs.GetInt("EffectSound")== 0)
		{		
			GameObject.Find ("SoundEffectOn").GetComponent<UISprite>().enabled = false;
			GameObject.Find ("SoundEffectOff").GetComponent<UISprite>().enabled = true;
		}

		SoundSetting = 1;
	}

	/// <summary>
	/// Saves the choice, swaps the sprite names (a null name leaves the sprite with no image) and
	/// re-enables the opening-music source found the same way as in Start.
	/// </summary>
	public void MusicOn()
	{	
		Debug.Log ("MusicON!!");
		PlayerPrefs.SetInt ("MusicSound", 1 );
		GameObject.Find ("MusicOn").GetComponent<UISprite>().spriteName = "music_on_on";
		GameObject.Find ("MusicOff").GetComponent<UISprite>().spriteName = null;
		AudioSource[] asList = GameObject.Find ("SoundManager").GetComponents<AudioSource> ();
		for (int i = 0; i < asList.Length; i++)
		{
			if ("S_Openning" == asList[i].clip.name)
			{
				asList[i].enabled = true;
				break;
			}
		}
	}

	public void MusicOff()
	{
		Debug.Log ("MusicOFF!!");
		PlayerPrefs.SetInt ("MusicSound", 0 );
		GameObject.Find ("MusicOn").GetComponent<UISprite>().spriteName = null;	
		GameObject.Find ("MusicOff").GetComponent<UISprite>().spriteName = "music_off_on";
		AudioSource[] asList = GameObject.Find ("SoundManager").GetComponents<AudioSource> ();
		for (int i = 0; i < asList.Length; i++)
		{
			if ("S_Openning" == asList[i].clip.name)
			{
				asList[i].enabled = false;
				break;
			}
		}
	}
	
	/// <summary>
	/// Only the preference and the sprites change here; no audio source is touched.
	/// </summary>
	public void SoundEffectOn()
	{	
		Debug.Log ("SoundEffectOn!!");
		PlayerPrefs.SetInt ("EffectSound", 1 );
		GameObject.Find ("SoundEffectOn").GetComponent<UISprite>().spriteName = "music_on_on";
		GameObject.Find ("SoundEffectOff").GetComponent<UISprite>().spriteName = null;
	}

	public void SoundEffectOff()
	{
		PlayerPrefs.SetInt ("EffectSound", 0 );
		GameObject.Find ("SoundEffectOn").GetComponent<UISprite>().spriteName = null;	
		GameObject.Find ("SoundEffectOff").GetComponent<UISprite>().spriteName = "music_off_on";
	}

	/// <summary>
	/// Hides every overlay panel and clears the princess and purchase lists, so it can be called
	/// whatever panel is open.
	/// </summary>
	public void Cancel()
	{
		AdControl.HideBanner ();
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		RankingSet.SetActive (false);
		SoundSet.SetActive (false);
		CodeSet.SetActive (false);

		GameObject PrincessSet = GameObject.Find ("PrincessSet");
		// Child 0 is checked before the loop below deactivates it; after that loop this test would
		// always be false.
		if (PrincessSet.transform.GetChild(0).gameObject.activeSelf) {
			GameObject.Find ("GameFeat").SendMessage ("GameFeatIconOpen");
		}

		for (int i = 0; i < PrincessSet.transform.childCount; i++)
		{
			PrincessSet.transform.GetChild(i).gameObject.SetActive(false);
		}

		// Every child of the object named "UIGrid" is deactivated; the grid object itself stays
		// active.
		GameObject BuyUiGrid = GameObject.Find ("UIGrid");		
		for (int i = 0; i < BuyUiGrid.transform.childCount; i++)
		{
			BuyUiGrid.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the ranking panel and calls the static login on testGPGMenu.
	/// </summary>
	public void ViewRanking()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		RankingSet.SetActive (true);
		testGPGMenu.loginGoogle ();
	}

	public void ViewLeaderBoard()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		testGPGMenu.viewRanking ();
	}

	public void ViewAchievement()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		testGPGMenu.viewAchievement ();
	}

	public void ViewGoogle()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		testGPGMenu.loginGoogle ();
	}

	/// <summary>
	/// Same state mapping as GameSound, but here the sprite names are swapped instead of the
	/// sprites being enabled, matching MusicOn and MusicOff.
	/// </summary>
	public void ViewSound()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		SoundSet.SetActive (true);
		if(PlayerPrefs.GetInt("MusicSound")== 1)
		{		
			GameObject.Find ("MusicOn").GetComponent<UISprite>().spriteName = "music_on_on";
			GameObject.Find ("MusicOff").GetComponent<UISprite>().spriteName = null;	
		}
		else if(PlayerPrefs.GetInt("MusicSound")== 0)
		{		
			GameObject.Find ("MusicOn").GetComponent<UISprite>().spriteName = null;	
			GameObject.Find ("MusicOff").GetComponent<UISprite>().spriteName = "music_off_on";
		}

		if(PlayerPrefs.GetInt("EffectSound")== 1)
		{		
			GameObject.Find ("SoundEffectOn").GetComponent<UISprite>().spriteName = "music_on_on";
			GameObject.Find ("SoundEffectOff").GetComponent<UISprite>().spriteName = null;	
		}
		else if(PlayerPrefs.GetInt("EffectSound")== 0)
		{		
			GameObject.Find ("SoundEffectOff").GetComponent<UISprite>().spriteName = "music_off_on";
			GameObject.Find ("SoundEffectOn").GetComponent<UISprite>().spriteName = null;
		}
	}

	/// <summary>
	/// The GameFeat icon is closed first. The "Inapp" scene is loaded additively, so the title
	/// scene and its objects stay loaded underneath.
	/// </summary>
	public void OpenInApp()
	{
		GameObject.Find ("GameFeat").SendMessage ("GameFeatIconClose");
		Application.LoadLevelAdditive ("Inapp");
	}


	public void OpenCode()
	{
		CodeSet.SetActive (true);
	}


	/// <summary>
	/// Every press opens the external page and also sends "AdStoreBuy10Gold" to the AdStore object;
	/// nothing here limits how often.
	/// </summary>
	public void OpenLine()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		Application.OpenURL( "https://store.line.me/stickershop/product/1066649/ja" );
		GameObject.Find ("AdStore").SendMessage ("AdStoreBuy10Gold");
	}

	public void OpenHomepage()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		Application.OpenURL( "http://www.studio-site.example/ddc/" );
	}

	public void OpenPrivacy()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		Application.OpenURL( "http://www.studio-site.example/ddd_kiyaku/privacypolicy.html" );
	}

	/// <summary>
	/// The match ignores case. The label text and each code line are upper-cased, and the line is
	/// also trimmed. So input "ab12" matches a file line "AB12\r".
	/// </summary>
	public void CodeCheck()
	{
		for (int i = 0; i < CodeList.Length; i++) {
			if(GameObject.Find("InputLabel").GetComponent<UILabel>().text.ToUpper() == CodeList[i].Trim().ToUpper())
			{
				// These are the same three item-3 preferences that CloseOkCode writes when
				// "StatePlayerBuy_3" is not yet 1.
				PlayerPrefs.SetString("Setting3", "UI_shop_H0302_1");
				PlayerPrefs.SetInt("StatePlayerBuy_3", 1);
				PlayerPrefs.SetInt("PlayerBuyList3", 1);
				CodeSet.SetActive (false);
				GameObject.Find ("OkMessage").GetComponent<UISprite>().enabled = true;
				GameObject.Find ("OkMessage").collider.enabled = true;
				// The return ends the search at the first matching line, so the failure branch
				// below runs only when no line matched.
				return;
			}
		}

		// Reached only after every line has been compared: plays the error sound and shows the
		// fail message with its collider, so a tap can close it.
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "error");
		GameObject.Find ("FailMessage").GetComponent<UISprite>().enabled = true;
		GameObject.Find ("FailMessage").collider.enabled = true;
	}

	/// <summary>
	/// The guard makes a repeat call harmless: the item-3 preferences are written only while
	/// "StatePlayerBuy_3" is not 1.
	/// </summary>
	public void CloseOkCode()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		if (PlayerPrefs.GetInt ("StatePlayerBuy_3") != 1) {
			PlayerPrefs.SetInt ("StatePlayerBuy_3", 1);
			PlayerPrefs.SetString("Setting3", "UI_shop_H0302_1");
			PlayerPrefs.SetInt("PlayerBuyList3", 1);
		}
		GameObject.Find ("OkMessage").GetComponent<UISprite>().enabled = false;
		GameObject.Find ("OkMessage").collider.enabled = false;
		CodeSet.SetActive (false);
	}

	public void CloseFailCode()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		GameObject.Find ("FailMessage").GetComponent<UISprite>().enabled = false;
		GameObject.Find ("FailMessage").collider.enabled = false;
	}

	public void CloseNomalCode()
	{
		GameObject.Find ("SoundManager").SendMessage ("SoundPlay", "normalbutton");
		CodeSet.SetActive (false);
	}

	public void CalculatePrincess()
	{
		// Sends a fixed argument of 25 to testCalculatePrincess on the PrincessController object.
		GameObject.Find ("PrincessController").SendMessage ("testCalculatePrincess", 25);
	}

	public void PrincessOpen()
	{
		// Cancel runs first, so all panels and princess children are cleared before
		// PrincessController opens its own view.
		Cancel ();
		GameObject.Find ("PrincessController").SendMessage ("PrincessOpen");
	}

}
