/*
 * Shows speech-bubble sprites above up to four players picked at random from the players tagged
 * "PlayerTag", ordered by their PlayerMove.BirthTime. Start picks a language from the system
 * language and sets the UI atlases and the sprite folder. Each Update picks a new player and text
 * for any bubble whose change counter is at 0. It then keeps each bubble on its player with a
 * small two-step bob. StopText and StartText gate all of this through TextOn, and RefreshText
 * repositions every bubble at once with the same selection rules.
 */
using UnityEngine;
using System.Linq;

public class TextMove : MonoBehaviour {
	
	
	
	/// <summary>
	/// The four bubble objects, one for each rank band of players; bubble N follows
	/// TextPlayer[N-1].
	/// </summary>
	public GameObject TalkImage1;
	public GameObject TalkImage2;
	public GameObject TalkImage3;
	public GameObject TalkImage4;
	
	/// <summary>
	/// Players sorted by BirthTime; overwritten by each selection pass.
	/// </summary>
	private GameObject[] gos; 
	/// <summary>
	/// The player each bubble is attached to, indexed 0 to 3; a slot stays null until its band
	/// first finds a player.
	/// </summary>
	private GameObject[] TextPlayer; 
	
	/// <summary>
	/// Atlases swapped onto the fixed UI sprites in Start, chosen by system language.
	/// </summary>
	public UIAtlas KoreaText;
	public UIAtlas EnglishText;
	public UIAtlas JapaneseText;
	
	private GameObject TempObj;
	private GameObject TempMonsterObj;
	
	/// <summary>
	/// imagecountN drives the bob cycle of bubble N; imagechangecountN counts frames until that
	/// bubble picks a new player and text, and a new pick happens whenever it is 0.
	/// </summary>
	private int imagecount1 = 0;
	private int imagechangecount1 = 0;
	private int imagecount2 = 0;
	private int imagechangecount2 = 0;
	private int imagecount3 = 0;
	private int imagechangecount3 = 0;
	private int imagecount4 = 0;
	private int imagechangecount4 = 0;
	
	/// <summary>
	/// Folder prefix for the bubble sprites under Resources: "Korea", "Japan" or "English", the
	/// same value as Localization.language.
	/// </summary>
	public string nowLanguage;
	
	/// <summary>
	/// While false, Update and RefreshText do nothing, so bubbles keep their last state.
	/// </summary>
	private bool TextOn = true;

	// Use this for initialization
	void Start () {
		TextPlayer = new GameObject[4];
		
		// Any system language other than Korean or Japanese falls through to English.
		if(Application.systemLanguage.ToString() == "Korean") {
			GameObject.Find("TutorialText").GetComponent<UISprite>().atlas = KoreaText;
			GameObject.Find("ClearText").GetComponent<UISprite>().atlas = KoreaText;
			GameObject.Find("ClearText2").GetComponent<UISprite>().atlas = KoreaText;
			GameObject.Find("InAppBG").GetComponent<UISprite>().atlas = KoreaText;
			Localization.language = "Korea";
			nowLanguage = "Korea";
		}
		else if(Application.systemLanguage.ToString() == "Japanese") {
			GameObject.Find("TutorialText").GetComponent<UISprite>().atlas = JapaneseText;
			GameObject.Find("ClearText").GetComponent<UISprite>().atlas = JapaneseText;
			GameObject.Find("ClearText2").GetComponent<UISprite>().atlas = JapaneseText;
			GameObject.Find("InAppBG").GetComponent<UISprite>().atlas = JapaneseText;
			Localization.language = "Japan";
			nowLanguage = "Japan";
		}
		else {
			GameObject.Find("TutorialText").GetComponent<UISprite>().atlas = EnglishText;
			GameObject.Find("ClearText").GetComponent<UISprite>().atlas = EnglishText;
			GameObject.Find("ClearText2").GetComponent<UISprite>().atlas = EnglishText;
			GameObject.Find("InAppBG").GetComponent<UISprite>().atlas = EnglishText;
			Localization.language = "English";
			nowLanguage = "English";
		}
	}
	
	/// <summary>
	/// Sets the flag before hiding, so Update cannot re-enable the bubbles on a later frame.
	/// </summary>
	public void StopText () {
		TextOn = false;
		TalkImage1.renderer.enabled = false;
		TalkImage2.renderer.enabled = false;
		TalkImage3.renderer.enabled = false;
		TalkImage4.renderer.enabled = false;	
	}
	
	/// <summary>
	/// Only sets the flag; bubbles reappear on the next Update for slots that already hold a
	/// player.
	/// </summary>
	public void StartText () {
		TextOn = true;
	}
	
	/// <summary>
	/// Repositions all four bubbles in one pass and ignores the change counters; does nothing while
	/// paused (timeScale 0).
	/// </summary>
	public void RefreshText () {
		
		if(!TextOn)
			return;
		
		if(Time.timeScale > 0)
		{
			
		// Ascending BirthTime, so index 0 is the earliest-born player.
		gos = GameObject.FindGameObjectsWithTag("PlayerTag").OrderBy(go => go.GetComponent<PlayerMove>().BirthTime).ToArray();
		
		// With fewer than 8 players, even the lowest index band (7 to 9) cannot be reached, so
		// every bubble is hidden.
		if(gos.Length < 8)
		{
			TalkImage1.renderer.enabled = false;
			TalkImage2.renderer.enabled = false;
			TalkImage3.renderer.enabled = false;
			TalkImage4.renderer.enabled = false;
			return;
		}
		
		// Unity's integer Random.Range excludes its max, so this is 7, 8 or 9; an index of 9 with
		// only 8 players skips this bubble.
		int playerIndex1 = Random.Range(7, 10);
	
		if(playerIndex1 < gos.Length)
		{
			int textIndex1 = Random.Range(1,10);
			TextPlayer[0] = gos[playerIndex1];
			
			TalkImage1.transform.position = gos[playerIndex1].transform.position;
			
			
			// Loads a path such as "English/<player name>_text_4"; textIndex is 1 to 9.
			TalkImage1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex1].name + "_text_" + textIndex1);
			TalkImage1.renderer.enabled = true;
			Debug.Log(nowLanguage + "/" + gos[playerIndex1].name + "_text_" + textIndex1);
		}

		// Bands are 11 to 15, 17 to 21 and 23 to 24, so bubbles 2 to 4 need at least 12, 18 and 24
		// players before they can ever show.
		int playerIndex2 = Random.Range(11, 16);
		
		if(playerIndex2 < gos.Length)
		{
			int textIndex2 = Random.Range(1,10);
			TextPlayer[1] = gos[playerIndex2];
			
			TalkImage2.transform.position = gos[playerIndex2].transform.position;
			
			
			TalkImage2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex2].name + "_text_" + textIndex2);
			TalkImage2.renderer.enabled = true;
		}
		
		
		int playerIndex3 = Random.Range(17, 22);
	
		if(playerIndex3 < gos.Length)
		{
			int textIndex3 = Random.Range(1,10);
			TextPlayer[2] = gos[playerIndex3];
			
			TalkImage3.transform.position = gos[playerIndex3].transform.position;
			
			
			TalkImage3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex3].name + "_text_" + textIndex3);
			TalkImage3.renderer.enabled = true;
		}
		
		
		int playerIndex4 = Random.Range(23, 25);
	
		if(playerIndex4 < gos.Length)
		{
			int textIndex4 = Random.Range(1,10);
			TextPlayer[3] = gos[playerIndex4];
			
			TalkImage4.transform.position = gos[playerIndex4].transform.position;
			
			
			TalkImage4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex4].name + "_text_" + textIndex4);
			TalkImage4.renderer.enabled = true;
		}
		
	
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!TextOn)
			return;
		
		if(Time.timeScale > 0)
		{
		
		// Runs on the first frame and then every 481 frames, because the counter goes 0 to 480 and
		// resets after reaching 481.
		if(imagechangecount1 == 0) {
			gos = GameObject.FindGameObjectsWithTag("PlayerTag").OrderBy(go => go.GetComponent<PlayerMove>().BirthTime).ToArray();
			
			// This return also skips the counter increments below, so while there are fewer than 8
			// players, selection is retried every frame.
			if(gos.Length < 8)
			{
				TalkImage1.renderer.enabled = false;
				TalkImage2.renderer.enabled = false;
				TalkImage3.renderer.enabled = false;
				TalkImage4.renderer.enabled = false;
				return;
			}
			
			int playerIndex1 = Random.Range(7, 10);
		
			if(playerIndex1 < gos.Length)
			{
				int textIndex1 = Random.Range(1,10);
				TextPlayer[0] = gos[playerIndex1];
				
				TalkImage1.transform.position = gos[playerIndex1].transform.position;
				
				
				TalkImage1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex1].name + "_text_" + textIndex1);
				TalkImage1.renderer.enabled = true;
			}
		}


		// Bubbles 2 to 4 skip the player-count check and rely only on their index test.
		if(imagechangecount2 == 0) {
			gos = GameObject.FindGameObjectsWithTag("PlayerTag").OrderBy(go => go.GetComponent<PlayerMove>().BirthTime).ToArray();
			
			int playerIndex2 = Random.Range(11, 16);
			
			if(playerIndex2 < gos.Length)
			{
				int textIndex2 = Random.Range(1,10);
				TextPlayer[1] = gos[playerIndex2];
				
				TalkImage2.transform.position = gos[playerIndex2].transform.position;
				
				
				TalkImage2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex2].name + "_text_" + textIndex2);
				TalkImage2.renderer.enabled = true;
			}
		}
		
		if(imagechangecount3 == 0) {
			gos = GameObject.FindGameObjectsWithTag("PlayerTag").OrderBy(go => go.GetComponent<PlayerMove>().BirthTime).ToArray();

			int playerIndex3 = Random.Range(17, 22);
		
			if(playerIndex3 < gos.Length)
			{
				int textIndex3 = Random.Range(1,10);
				TextPlayer[2] = gos[playerIndex3];
				
				TalkImage3.transform.position = gos[playerIndex3].transform.position;
				
				
				TalkImage3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex3].name + "_text_" + textIndex3);
				TalkImage3.renderer.enabled = true;
			}
		}
		
		if(imagechangecount4 == 0) {
			gos = GameObject.FindGameObjectsWithTag("PlayerTag").OrderBy(go => go.GetComponent<PlayerMove>().BirthTime).ToArray();

			int playerIndex4 = Random.Range(23, 25);
		
			if(playerIndex4 < gos.Length)
			{
				int textIndex4 = Random.Range(1,10);
				TextPlayer[3] = gos[playerIndex4];
				
				TalkImage4.transform.position = gos[playerIndex4].transform.position;
				
				
				TalkImage4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(nowLanguage + "/" + gos[playerIndex4].name + "_text_" + textIndex4);
				TalkImage4.renderer.enabled = true;
			}
		}
		

		// Slots keep their last player. A destroyed player compares equal to null in Unity, which
		// hides the bubble.
		if(TextPlayer[0] != null) {
			TalkImage1.renderer.enabled = true;
			// Bob cycle: at counts 0 to 30 the bubble sits 0.25 above the player and at 31 to 59
			// it sits 0.23 above. At 60 neither branch runs, so the bubble keeps its last position
			// for that frame.
			if (imagecount1 > -1 && imagecount1 < 31) {
				TalkImage1.transform.position = new Vector3(TextPlayer[0].transform.position.x - 0.05f, TextPlayer[0].transform.position.y + 0.25f, TextPlayer[0].transform.position.z);
			}
			else if (imagecount1 > 30 && imagecount1 < 60) {
			
				TalkImage1.transform.position = new Vector3(TextPlayer[0].transform.position.x - 0.05f, TextPlayer[0].transform.position.y + 0.23f, TextPlayer[0].transform.position.z);	
			}
		}
		else {
			TalkImage1.renderer.enabled = false;
		}
		
		// Counters advance only while unpaused and after the positioning step. imagecount1 goes 60
		// → 61 → 0, giving a 61-frame bob cycle.
		imagecount1++;
		imagechangecount1++;

		if( imagecount1 > 60 ) {
			imagecount1 = 0;
		}
		
		// Resetting to 0 makes the next frame reselect bubble 1's player and text.
		if( imagechangecount1 > 480 ) {
			imagechangecount1 = 0;
		}

		if(TextPlayer[1] != null) {
			TalkImage2.renderer.enabled = true;
			if (imagecount2 > -1 && imagecount2 < 31) {
				TalkImage2.transform.position = new Vector3(TextPlayer[1].transform.position.x - 0.05f, TextPlayer[1].transform.position.y + 0.25f, TextPlayer[1].transform.position.z);
			}
			else if (imagecount2 > 30 && imagecount2 < 60) {
			
				TalkImage2.transform.position = new Vector3(TextPlayer[1].transform.position.x - 0.05f, TextPlayer[1].transform.position.y + 0.23f, TextPlayer[1].transform.position.z);	
			}
		}
		else {
			TalkImage2.renderer.enabled = false;
		}
		
		imagecount2++;
		imagechangecount2++;

		if( imagecount2 > 60 ) {
			imagecount2 = 0;
		}
		
		if( imagechangecount2 > 480 ) {
			imagechangecount2 = 0;
		}
		
		if(TextPlayer[2] != null) {
			TalkImage3.renderer.enabled = true;
			if (imagecount3 > -1 && imagecount3 < 31) {
				TalkImage3.transform.position = new Vector3(TextPlayer[2].transform.position.x - 0.05f, TextPlayer[2].transform.position.y + 0.25f, TextPlayer[2].transform.position.z);
			}
			else if (imagecount3 > 30 && imagecount3 < 60) {
			
				TalkImage3.transform.position = new Vector3(TextPlayer[2].transform.position.x - 0.05f, TextPlayer[2].transform.position.y + 0.23f, TextPlayer[2].transform.position.z);	
			}
		}
		else {
			TalkImage3.renderer.enabled = false;
		}
		
		imagecount3++;
		imagechangecount3++;

		if( imagecount3 > 60 ) {
			imagecount3 = 0;
		}
		
		if( imagechangecount3 > 480 ) {
			imagechangecount3 = 0;
		}

		if(TextPlayer[3] != null) {
			TalkImage4.renderer.enabled = true;
			if (imagecount4 > -1 && imagecount4 < 31) {
				TalkImage4.transform.position = new Vector3(TextPlayer[3].transform.position.x - 0.05f, TextPlayer[3].transform.position.y + 0.25f, TextPlayer[3].transform.position.z);
			}
			else if (imagecount4 > 30 && imagecount4 < 60) {
			
				TalkImage4.transform.position = new Vector3(TextPlayer[3].transform.position.x - 0.05f, TextPlayer[3].transform.position.y + 0.23f, TextPlayer[3].transform.position.z);	
			}
		}
		else {
			TalkImage4.renderer.enabled = false;
		}
		
		imagecount4++;
		imagechangecount4++;

		if( imagecount4 > 60 ) {
			imagecount4 = 0;
		}
		
		if( imagechangecount4 > 480 ) {
			imagechangecount4 = 0;
		}
		
		   }
		
		// Runs even while paused, but is skipped by the early return above. Only the count is read
		// here, so the descending order has no effect.
		gos = GameObject.FindGameObjectsWithTag("PlayerTag").OrderByDescending(go => go.GetComponent<PlayerMove>().BirthTime).ToArray();
			
				
				// RefreshText hides all bubbles when there are fewer than 8 players, and the lines
				// after it hide them again. The fewer-than-7 case therefore always ends with every
				// bubble hidden.
				if(gos.Length < 7)
				{
					RefreshText();
					
					TalkImage1.renderer.enabled = false;
					TalkImage2.renderer.enabled = false;
					TalkImage3.renderer.enabled = false;
					TalkImage4.renderer.enabled = false;
				}
			

	}
}
