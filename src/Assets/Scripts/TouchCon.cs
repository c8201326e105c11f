/*
 * Runs the touch and key controls of a battle scene built on NGUI. It opens and closes the help,
 * tutorial, clear, quit, book and shop overlays, and it triggers the attack and special skills on
 * the front living player unit. Nearly every step looks up scene objects by name or tag on each
 * call, so objects such as SoundManager, GM, UIController, BG_Black2 and ShopImage must exist in
 * the scene. Overlays pause play by setting Time.timeScale to 0; some close paths check other
 * overlays before setting it back to 1, while others set it back without checking. The enabled
 * state of sprites and colliders acts as shared state: Update and the close methods read
 * UISprite.enabled to tell which overlay is open, and the shop paths move the UI root between z
 * 20005 (open) and z 20000 (closed).
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the step counters and cooldown timestamps that must persist between calls; everything else
/// is read back from scene objects at the moment it is needed.
/// </summary>
public class TouchCon : MonoBehaviour
{
    /// <summary>
    /// Time.time of the last attack. StartAttackButton acts only when more than 0.5 s has passed
    /// since this value, so with the start value 0 no attack fires in the first half second of
    /// play.
    /// </summary>
    float OldTime =0;
    /// <summary>
    /// Time.time of the last special skill. Start sets it to -1, so the first special may fire once
    /// Time.time exceeds SkillActivePlusPercent minus 1.
    /// </summary>
    float OldTime2 =0;
    /// <summary>
    /// Tutorial page being shown. It starts at 1 and each TutorialText call adds one, so taps show
    /// Tutorial_2 through Tutorial_11, and the tap that reaches 12 closes the tutorial.
    /// </summary>
    int TutorialCount = 1;
    /// <summary>
    /// Step counter for ClearText, where -1 means idle. Calls one to four raise it to 0..3 and show
    /// clear26_0 to clear26_3; the fifth call reaches 4, pays ClearMoney and resets it to -1.
    /// </summary>
    int ClearCount = -1;
    /// <summary>
    /// Step counter for ClearText2, also idle at -1. Call one shows clear51_0. Call two enables the
    /// ClearMoney label and shows clear51_1. Call three pays the scaled reward and resets to -1.
    /// </summary>
    int ClearCount2 = -1;
    bool StatePlayerBuy_1 = false;
    public GameObject SelectArray;
    public GameObject ShopPanel;
    public GameObject DirectChange;

    public GameObject CancelArray;
    public GameObject CancelArray1;
    public GameObject CancelArray2;
    /// <summary>
    /// Scratch array reused for tag lookups. Every method refills it before looping over it, so its
    /// contents are not relied on from one call to the next.
    /// </summary>
    GameObject[] gos;
    /// <summary>
    /// Second scratch array for tag lookups, also refilled before each loop that reads it.
    /// </summary>
    GameObject[] tempgos;

    /// <summary>
    /// Unit chosen by the front-unit scan in StartAttackButton and StartSpecialButton. The scan
    /// overwrites it only when a living unit on the current floor matches, so otherwise it still
    /// holds the previous pick.
    /// </summary>
    GameObject TempObj;

    public void ReGame()
    {

    }

    /// <summary>
    /// Help page state. 0 means the first help image is showing and 1 means the second;
    /// ChangeHelpText moves from 0 to 1 and closes help when called at 1.
    /// </summary>
    int HelpCount = 0;
    public GameObject PlayerAttackEffect;
    public GameObject PlayerMotionEffect;
    public GameObject MonsterAttackEffect;
    /// <summary>
    /// Escape hides this object when it is active and no hero popup is showing.
    /// </summary>
    public GameObject LevelUpBG;
    /// <summary>
    /// When help closes, ChangeHelpText sets the sorting order of this object's first child
    /// renderer to 2.
    /// </summary>
    public GameObject MonsterMissObj;
    /// <summary>
    /// Help overlay. ChangeHelpText swaps its UISprite and UIButton sprite names between the two
    /// help pages, and Start picks its atlas from the system language.
    /// </summary>
    public GameObject HelpText;
    /// <summary>
    /// Advances the help overlay. The first press swaps to the second page. The next press closes
    /// help, puts the UI root back, restores the BG_Black2 color saved by OpenHelpText, and resumes
    /// time only if neither the shop nor the book background is showing.
    /// </summary>
    public void ChangeHelpText()
    {

        if (HelpCount == 0)
        {
            // The page name is written to the UISprite and to both UIButton states, so the button
            // keeps showing this page when its state changes on press or release.
            HelpText.GetComponent<UISprite>().spriteName = "Dondonhelp2";
            HelpText.GetComponent<UIButton>().normalSprite = "Dondonhelp2";
            HelpText.GetComponent<UIButton>().pressedSprite = "Dondonhelp2";
            GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
            HelpCount++;
        }
        else
        {
            GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
            // Returns the UI root to z 20000 and hides BG_Black2, undoing OpenNguiPanel from
            // OpenHelpText.
            CloseNguiPanel();
            HelpText.GetComponent<UISprite>().spriteName = "Dondonhelp";
            HelpText.GetComponent<UIButton>().normalSprite = "Dondonhelp";
            HelpText.GetComponent<UIButton>().pressedSprite = "Dondonhelp";
            HelpCount = 0;
            // BG_Black2 gets back the color that OpenHelpText stored in TempColor; only
            // OpenHelpText writes that field, so this relies on help having been opened through
            // it.
            GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = false;
            GameObject.Find("BG_Black2").GetComponent<UISprite>().color = TempColor;
            MonsterMissObj.transform.GetChild(0).gameObject.renderer.sortingOrder = 2;
            HelpText.SetActive(false);
            // Closing help over an open shop or book leaves the game paused; only with both hidden
            // does time run again.
            if (!GameObject.Find("ShopImage").GetComponent<UISprite>().enabled && !GameObject.Find("BookBG").GetComponent<UISprite>().enabled)
            {
                Time.timeScale = 1;
            }
        }
    }
    /// <summary>
    /// Color of BG_Black2 stored when help opens and written back when it closes.
    /// </summary>
    Color TempColor;
    
    /// <summary>
    /// Opens help by pausing the game and showing HelpText over the raised, darkened panel. While
    /// the shop image is showing, it only plays the click sound and returns.
    /// </summary>
    public void OpenHelpText()
    {
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
        if (GameObject.Find("ShopImage").GetComponent<UISprite>().enabled)
        {
            return;
        }
        Time.timeScale = 0;
        OpenNguiPanel();
        HelpText.SetActive(true);
        GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = true;
        // The color is read after the sprite is enabled and is restored by ChangeHelpText on
        // close.
        TempColor = GameObject.Find("BG_Black2").GetComponent<UISprite>().color;
    }
    

    /// <summary>
    /// Runs once per tutorial tap. It plays the sound, advances TutorialCount, and then either
    /// swaps in the next page sprite or, at 12, ends the tutorial. Example: from the start value 1,
    /// the first tap shows Tutorial_2 and the eleventh tap reaches 12 and closes.
    /// </summary>
    public void TutorialText()
    {
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "ShopEnter");
        TutorialCount++;
        if (TutorialCount == 12)
        {
			// Storing 1 under Tutorial stops Start from opening the tutorial on later loads,
			// because Start only opens it when the stored value is 0.
			PlayerPrefs.SetInt("Tutorial", 1);
            // Both the sprite and its collider are turned off, so the hidden tutorial no longer
            // takes taps.
            GameObject.Find("TutorialText").GetComponent<UISprite>().enabled = false;
            GameObject.Find("TutorialText").collider.enabled = false;
            GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = false;
            // Undoes the pause and the banner that Start set when it opened the tutorial.
            Time.timeScale = 1;
            AdControl.HideBanner();
        }
        else
        {
            // Pages are picked by name alone, so sprites Tutorial_2 to Tutorial_11 must exist in
            // the assigned atlas.
            GameObject.Find("TutorialText").GetComponent<UISprite>().spriteName = "Tutorial_" + TutorialCount.ToString();
        }
    }

    /// <summary>
    /// Base reward paid at the end of both clear sequences.
    /// </summary>
    public int ClearMoney;
    /// <summary>
    /// Per-step bonus that ClearText2 multiplies by a factor derived from FightNowIndex.
    /// </summary>
    public int ClearMoneyPlus;
    /// <summary>
    /// Steps through the clear pages on each tap. On the fifth tap it hides the page and the black
    /// background, plays the coin sound, pays ClearMoney, resets the counter, hides the banner and
    /// resumes time and music.
    /// </summary>
    public void ClearText()
    {
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "ShopEnter");
        ClearCount++;
        if (ClearCount == 4)
        {
            GameObject.Find("ClearText").GetComponent<UISprite>().enabled = false;
            GameObject.Find("ClearText").collider.enabled = false;
            GameObject.Find("Background_Black").GetComponent<UISprite>().enabled = false;
            GameObject.Find("SoundManager").SendMessage("SoundPlay", "bingo_coin");
            // Payment goes through UIController's MoneyPlus handler; resetting the counter to -1
            // afterwards lets the sequence run again from its first page.
            GameObject.Find("UIController").SendMessage("MoneyPlus", ClearMoney);
            ClearCount = -1;
            AdControl.HideBanner();
            Time.timeScale = 1;
            GameObject.Find("SoundManager").SendMessage("MusicPlay");
        }
        else
        {
            // Before the closing tap the counter is 0 to 3, so the pages shown are clear26_0 to
            // clear26_3.
            GameObject.Find("ClearText").GetComponent<UISprite>().spriteName = "clear26_" + ClearCount.ToString();
        }
    }
    /// <summary>
    /// Three-tap clear sequence that shows the reward label on its second tap and pays a reward
    /// scaled by FightNowIndex on its third.
    /// </summary>
    public void ClearText2()
    {
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "ShopEnter");
        ClearCount2++;
        // This check is a separate if from the one below, so on the second tap the else further
        // down still runs and shows clear51_1.
        if (ClearCount2 == 1)
        {
            GameObject.Find("ClearMoney").GetComponent<UILabel>().enabled = true;
        }
        if (ClearCount2 == 2)
        {
            GameObject.Find("ClearText2").GetComponent<UISprite>().enabled = false;
            GameObject.Find("ClearText2").collider.enabled = false;
            GameObject.Find("ClearMoney").GetComponent<UILabel>().enabled = false;
            GameObject.Find("Background_Black").GetComponent<UISprite>().enabled = false;
            GameObject.Find("SoundManager").SendMessage("SoundPlay", "bingo_coin");
            // Pays ClearMoney + ClearMoneyPlus × (Mathf.Round(FightNowIndex / 25) − 1), cast to
            // int. Example: at FightNowIndex 50 the factor is 2 − 1 = 1, so the payment is
            // ClearMoney + ClearMoneyPlus; at 25 the factor is 0 and only ClearMoney is paid.
            GameObject.Find("UIController").SendMessage("MoneyPlus", (int)(ClearMoney + (ClearMoneyPlus * (Mathf.Round(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex/25) - 1))));
            // Resetting to -1 lets the next clear start again from clear51_0.
            ClearCount2 = -1;
            AdControl.HideBanner();
            Time.timeScale = 1;
            GameObject.Find("SoundManager").SendMessage("MusicPlay");
        }
        else
        {
            GameObject.Find("ClearText2").GetComponent<UISprite>().spriteName = "clear51_" + ClearCount2.ToString();
        }
    }

    /// <summary>
    /// Raises the UI root to z 20005 and shows the BG_Black2 darkening. CloseNguiPanel is its
    /// inverse, and EnterShop and LeaveShop write the same two z values directly.
    /// </summary>
    public void OpenNguiPanel()
    {//20005
        GameObject.Find("UI Root (2D)").transform.position = new Vector3(0, 0, 20005f);
        GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = true;
    }
    public void CloseNguiPanel()
    {//20000
        GameObject.Find("UI Root (2D)").transform.position = new Vector3(0, 0, 20000f);
        GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = false;
    }
	/// <summary>
	/// Sets up the scene. If the stored Tutorial value is 0 (also what GetInt returns when nothing
	/// is stored), it shows the banner and the tutorial and pauses the game. It then turns off the
	/// shop player colliders and picks the help atlas from the system language.
	/// </summary>
	void Start ()
    {
		// Time.timeScale 0 keeps play frozen until TutorialText reaches its last page and sets it
		// back to 1.
		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			AdControl.ShowBanner();
			GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = true;
			Time.timeScale = 0;
			GameObject.Find ("TutorialText").GetComponent<UISprite> ().enabled = true;
			GameObject.Find ("TutorialText").collider.enabled = true;
		}

        // Shop player colliders start off, so they take no taps until EnterShop turns them on.
        tempgos = GameObject.FindGameObjectsWithTag("ShopPlayer");
        foreach (GameObject go in tempgos)
        {
            go.transform.collider.enabled = false;
        }

        tempgos = GameObject.FindGameObjectsWithTag("ShopPlayerImage");

        // Backdating the special timestamp to -1 lets the first special fire one second sooner
        // than the full cooldown measured from zero would allow.
        OldTime2 = -1;

// Korean and Japanese each get their own atlas from TextMove on GM; any other system language
// falls back to the English atlas.
if (Application.systemLanguage.ToString () == "Korean") {
						HelpText.GetComponent<UISprite>().atlas = GameObject.Find("GM").GetComponent<TextMove>().KoreaText;
		} else if (Application.systemLanguage.ToString () == "Japanese") {
						HelpText.GetComponent<UISprite>().atlas = GameObject.Find("GM").GetComponent<TextMove>().JapaneseText;
				} else {
						HelpText.GetComponent<UISprite>().atlas = GameObject.Find("GM").GetComponent<TextMove>().EnglishText;
				}
        

    }

    /// <summary>
    /// Handles keyboard shortcuts. Z and X are read with GetKey, so holding them starts a skill
    /// coroutine every frame, and the cooldown inside each coroutine limits how often it acts.
    /// Escape closes the topmost overlay in a fixed order, or opens the quit dialog when none is
    /// open.
    /// </summary>
    void Update ()
    {
        // Z is tested first, so while Z is held, X and Escape are not checked at all.
        if (Input.GetKey(KeyCode.Z))
        {
            SpecialButton();
        }
        else if (Input.GetKey(KeyCode.X))
        {
            AttackButton();
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape priority is hero popup, level-up background, in-app screen, book, shop, then
            // the quit dialog; only the first one found open is closed per press.
            if(GameObject.Find("HeroPopUp").GetComponent<UISprite>().enabled)
            {
                // Every HeroPopUp-tagged object loses both its sprite and its collider, so none of
                // them stays clickable after hiding.
                gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
                foreach (GameObject go in gos)
                {
                    go.collider.enabled = false;
                    go.GetComponent<UISprite>().enabled = false;
                }
            }
            else if (LevelUpBG.activeSelf)
            {
                LevelUpBG.SetActive(false);
            }
            else if (GameObject.Find("InAppBG").GetComponent<UISprite>().enabled)
            {
                // The in-app screen is closed through UIController's CloseInApp handler.
                GameObject.Find("UIController").SendMessage("CloseInApp");
            }
            else if (GameObject.Find("BookBG").GetComponent<UISprite>().enabled)
            {
                // An open book background is closed by SelectOff, which also resumes time.
                SelectOff();
            }
            else if (GameObject.Find("ShopImage").GetComponent<UISprite>().enabled)
            {
                // An open shop is closed by LeaveShop, which also resumes time and saves.
                LeaveShop();
            }            
            else if(GameObject.Find("QuitBG").GetComponent<UISprite>().enabled)
            {
                CloseQuitMessage();
            }
            else
            {
                // Nothing else is open, so Escape brings up the quit dialog.
                OpenQuitMessage();
            }
        }
	}

    /// <summary>
    /// Shows the quit dialog. While the shop image is showing it returns without doing anything.
    /// Otherwise it shows the banner and the darkened panels, asks GM to save, pauses, and enables
    /// the sprite and collider of each Quit-tagged object.
    /// </summary>
    public void OpenQuitMessage()
    {
        if(GameObject.Find("ShopImage").GetComponent<UISprite>().enabled)
        {
            return;
        }
        AdControl.ShowBanner();
        OpenNguiPanel();
        GameObject.Find("BG_Black3").GetComponent<UISprite>().enabled = true;
        // The save request is sent as soon as the dialog appears, before any choice in it is made.
        GameObject.Find("GM").SendMessage("SaveGame");
        Time.timeScale = 0;
        gos = GameObject.FindGameObjectsWithTag("Quit");
        foreach (GameObject go in gos)
        {
            go.GetComponent<UISprite>().enabled = true;
            go.collider.enabled = true;
        }
    }


    /// <summary>
    /// Stops the music through SoundManager, then loads the scene named Main.
    /// </summary>
    public void ProcessQuitMessage()
    {
        GameObject.Find("SoundManager").SendMessage("MusicOff");
        Application.LoadLevel("Main");   
    }

    /// <summary>
    /// Hides the quit dialog and what OpenQuitMessage showed, and also hides help and BG_Black2.
    /// Time resumes only if no tutorial page, clear page or shop image is still showing.
    /// </summary>
    public void CloseQuitMessage()
    {
        HelpText.SetActive(false);
        GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = false;
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
        // Hides the banner that OpenQuitMessage showed.
        AdControl.HideBanner();
        CloseNguiPanel();
        GameObject.Find("BG_Black3").GetComponent<UISprite>().enabled = false;
        // All four sprites must be disabled before time runs again, so closing the dialog over a
        // tutorial, clear page or shop leaves the game paused.
        if (!GameObject.Find("TutorialText").GetComponent<UISprite>().enabled && !GameObject.Find("ClearText").GetComponent<UISprite>().enabled && !GameObject.Find("ClearText2").GetComponent<UISprite>().enabled && !GameObject.Find("ShopImage").GetComponent<UISprite>().enabled)
        {
            Time.timeScale = 1;
        }
        // Quit-tagged objects lose their colliders as well as their sprites, so the hidden buttons
        // take no taps.
        gos = GameObject.FindGameObjectsWithTag("Quit");
        foreach (GameObject go in gos)
        {
            go.GetComponent<UISprite>().enabled = false;
            go.collider.enabled = false;
        }
    }

    /// <summary>
    /// Closes the book and arrangement screen. It hides the select and cancel markers, the red
    /// marker and the select background, turns the AllEffect sprites back on, resumes time, and
    /// asks GM to close the help select and the book.
    /// </summary>
    public void SelectOff()
    {
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
		AdControl.HideBanner();
        GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = true;
        // Through SendMessage, CloseNguiPanel on TouchController returns the UI root to z 20000
        // and hides BG_Black2.
        GameObject.Find("TouchController").SendMessage("CloseNguiPanel");
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "ShopEnter");
        Debug.Log("seloff");
        // GM's CloseHelpSelect runs before the markers below are hidden, and CloseArrangeBook runs
        // last.
        GameObject.Find("GM").SendMessage("CloseHelpSelect");
        GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = false;
        
        // SelectArray objects lose sprite and collider, so no selection slot stays clickable.
        gos = GameObject.FindGameObjectsWithTag("SelectArray");
        foreach (GameObject go in gos)
        {
            go.GetComponent<UISprite>().enabled = false;
            go.collider.enabled = false;
        }
        // Time resumes here without checking other overlays, unlike the help and quit close paths.
        Time.timeScale = 1;
        gos = GameObject.FindGameObjectsWithTag("CancelArray");
        foreach (GameObject go in gos)
        {
            go.GetComponent<UISprite>().enabled = false;
            go.collider.enabled = false;
        }
        GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = false;
        // AllEffect sprite renderers are switched back on when the book closes.
        gos = GameObject.FindGameObjectsWithTag("AllEffect");
        foreach (GameObject go in gos)
        {
            go.GetComponent<SpriteRenderer>().enabled = true;
        }

        GameObject.Find("GM").SendMessage("CloseArrangeBook");

        
    }
   
    /// <summary>
    /// Starts the attack coroutine by name. Every call starts a new instance, and the cooldown
    /// inside decides whether that instance does anything.
    /// </summary>
    public void AttackButton()
    {
        StartCoroutine("StartAttackButton");
    }

    /// <summary>
    /// Sends SkillAni to the front living unit on the current floor. It acts at most once per 0.5
    /// s, only while StateMakingPlayer is 1 and the game-over collider is off. It then grows the
    /// AttackButton to 1.2 scale and shrinks it back half a second later.
    /// </summary>
    IEnumerator StartAttackButton()
    {
        if (Time.time - OldTime > 0.5f && (GameObject.Find("GM").GetComponent<PlayerControl>().StateMakingPlayer == 1))
        {
			// -99999 marks that no unit has been picked yet. The first living unit on the current
			// floor takes the slot, and later ones replace it only if they are further along.
			float TempPoint = -99999;
            gos = GameObject.FindGameObjectsWithTag("PlayerTag");
            foreach (GameObject go in gos)
            {
                if (go.GetComponent<PlayerMove>().PlayerHp > 0)
                {
                    
					// Only units whose FloorNowIndex equals FightNowIndex are compared. On odd
					// indices the largest x wins and on even ones the smallest. Example: units at
					// x 1, 4 and 2 give the unit at 4 on odd floors and the unit at 1 on even
					// floors.
					if (GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex % 2 == 1) {
						if(TempPoint == -99999 && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}else if(TempPoint < go.transform.position.x && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}
					} else if (GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex % 2 == 0) {
						if(TempPoint == -99999 && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}else if(TempPoint > go.transform.position.x && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}
					}
                }
            }

            // While GameOverMessage's collider is enabled nothing is sent, and OldTime is left
            // unchanged.
            if(!GameObject.Find("GameOverMessage").collider.enabled)
            {

				TempObj.SendMessage("SkillAni");
                // The timestamp is taken when the animation is sent, so the next attack needs
                // Time.time to pass this value plus 0.5.
                OldTime = Time.time;
                GameObject.Find("AttackButton").GetComponent<TweenScale>().duration = 0.2f;
                GameObject.Find("AttackButton").GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
                GameObject.Find("AttackButton").GetComponent<TweenScale>().to = new Vector3(1.2f, 1.2f, 1);
                GameObject.Find("AttackButton").GetComponent<TweenScale>().Play();
                // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the shrink back is
                // held until play resumes.
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("AttackButton").GetComponent<TweenScale>().duration = 0.2f;
                GameObject.Find("AttackButton").GetComponent<TweenScale>().from = new Vector3(1.2f, 1.2f, 1);
                GameObject.Find("AttackButton").GetComponent<TweenScale>().to = new Vector3(1, 1, 1);
                GameObject.Find("AttackButton").GetComponent<TweenScale>().Play();
            }
        }
    }

    /// <summary>
    /// Starts the special coroutine by name. As with AttackButton, repeated calls are filtered by
    /// the cooldown check inside.
    /// </summary>
    public void SpecialButton()
    {
        StartCoroutine("StartSpecialButton");
    }

    /// <summary>
    /// Uses the same front-unit pick as the attack, but the cooldown comes from
    /// ArrangePlus.SkillActivePlusPercent. The SpecialButton is greyed out and its UIButton
    /// disabled for that cooldown, then turned back on.
    /// </summary>
    IEnumerator StartSpecialButton()
    {
		// Fires only if more than SkillActivePlusPercent seconds have passed since OldTime2.
		// Example: with a value of 5 and the last special at t = 10, the next one can fire after t
		// = 15.
		if (Time.time - OldTime2 > GameObject.Find("GM").GetComponent<ArrangePlus>().SkillActivePlusPercent && (GameObject.Find("GM").GetComponent<PlayerControl>().StateMakingPlayer == 1))
        {
			float TempPoint = -99999;
            gos = GameObject.FindGameObjectsWithTag("PlayerTag");
            foreach (GameObject go in gos)
            {
                if (go.GetComponent<PlayerMove>().PlayerHp > 0)
                {
                    if (GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex % 2 == 1)
                    {
						// Same odd/even floor rule as the attack scan: on odd FightNowIndex the
						// largest x wins, on even the smallest, and only units on the current
						// floor count.
						if(TempPoint == -99999 && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}else if(TempPoint < go.transform.position.x && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}
                    }
                    else if (GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex % 2 == 0)
                    {
						if(TempPoint == -99999 && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}else if(TempPoint > go.transform.position.x && go.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl> ().FightNowIndex){
							TempPoint = go.transform.position.x;
							TempObj = go;
						}
                    }
                }
             }
             
                // The off sprite goes to both UISprite and normalSprite, and UIButton is disabled,
                // so the button shows as off and takes no taps during the cooldown.
                GameObject.Find("SpecialButton").GetComponent<UISprite>().spriteName = "U_BT_04off";
                GameObject.Find("SpecialButton").GetComponent<UIButton>().normalSprite = "U_BT_04off";

                GameObject.Find("SpecialButton").GetComponent<UIButton>().enabled = false;
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().duration = 0.5f;
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().to = new Vector3(1.2f, 1.2f, 1);
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().Play();
				// SpecialAni is sent after the button is greyed out, and the timestamp is taken
				// right after it.
				TempObj.SendMessage("SpecialAni");
                OldTime2 = Time.time;
			// Waits the cooldown minus the 0.5 s grow tween. Example: with 5 s it waits 4.5 s,
			// then restores the button while the 0.5 s shrink plays, and the final wait ends the
			// coroutine about 5 s after the cast.
			yield return new WaitForSeconds(GameObject.Find("GM").GetComponent<ArrangePlus>().SkillActivePlusPercent - 0.5f);
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().duration = 0.5f;
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().from = new Vector3(1.2f, 1.2f, 1);
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().to = new Vector3(1, 1, 1);
                GameObject.Find("SpecialButton").GetComponent<TweenScale>().Play();
                // The on sprite is restored on both UISprite and normalSprite, matching the
                // earlier switch to off.
                GameObject.Find("SpecialButton").GetComponent<UISprite>().spriteName = "U_BT_04on";
                GameObject.Find("SpecialButton").GetComponent<UIButton>().normalSprite = "U_BT_04on";
                GameObject.Find("SpecialButton").GetComponent<UIButton>().enabled = true;

                yield return new WaitForSeconds(0.5f);
           
        }
    }


    /// <summary>
    /// Toggles the shop. If ShopImage is hidden it opens the shop: it pauses play, enables shop
    /// sprites and labels, turns off the board's select, cancel and place colliders, and fills the
    /// labels of all seven hero slots. Otherwise it calls LeaveShop. Every call also counts toward
    /// the interstitial ad.
    /// </summary>
    public void EnterShop()
    {
        // The shared counter climbs by one per call until it holds 10; the next call resets it to
        // 0 and shows the interstitial. Counting from 0, that makes one ad every eleventh call.
        if(AdControl.AdShopCount < 10)
        {
            AdControl.AdShopCount++;
        }
        else if(AdControl.AdShopCount > 9)
        {
            AdControl.AdShopCount = 0;
            AdControl.ShowMainInterstitialMovie();
        }


        // The shop button switches to its out sprite on every call; when this call closes the
        // shop, LeaveShop sets it back.
        GameObject.Find("ShopEnter").GetComponent<UISprite>().spriteName = "UI_main_shop_out";
        GameObject.Find("ShopEnter").GetComponent<UIButton>().normalSprite = "UI_main_shop_out";
        GameObject.Find("Shop").GetComponent<UIPanel>().widgetsAreStatic = false;
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "ShopEnter");
        if (!GameObject.Find("ShopImage").GetComponent<UISprite>().enabled)
        {
            // Uses the same z as OpenNguiPanel, but BG_Black2 is left as it is here.
            GameObject.Find("UI Root (2D)").transform.position = new Vector3(0, 0, 20005f);
            GameObject.Find("PlayerSettingRed").GetComponent<UISprite>().enabled = true;
            // Shop player sprites and colliders are turned on together, reversing what Start and
            // the leave methods turn off.
            tempgos = GameObject.FindGameObjectsWithTag("ShopPlayer");
            foreach (GameObject go in tempgos)
            {
                go.transform.collider.enabled = true;
                go.GetComponent<UISprite>().enabled = true;
            }
            tempgos = GameObject.FindGameObjectsWithTag("ShopLabel");
            foreach (GameObject go in tempgos)
            {
                go.GetComponent<UILabel>().enabled = true;
            }
            // The attack button's UIButton stays disabled while the shop is open; LeaveShop and
            // LeaveShop2 turn it back on.
            GameObject.Find("AttackButton").GetComponent<UIButton>().enabled = false;
            Time.timeScale = 0;
            gos = GameObject.FindGameObjectsWithTag("SelectArray");
            foreach (GameObject go in gos)
            {
                go.GetComponent<UISprite>().enabled = false;
                go.collider.enabled = false;
            }
            gos = GameObject.FindGameObjectsWithTag("CancelArray");
            foreach (GameObject go in gos)
            {
                go.GetComponent<UISprite>().enabled = false;
                go.collider.enabled = false;
            }
            // Board placement colliders stay off while shopping; both leave methods turn them back
            // on.
            gos = GameObject.FindGameObjectsWithTag("PlaceArray");
            foreach (GameObject go in gos)
            {
                go.collider.enabled = false;
            }

            // Hero slot 0, driven by StatePlayerBuy_1 and array index 0. An owned hero shows
            // level, experience, goal and Lv labels and hides the price; an unowned one shows only
            // the price. The next six blocks repeat this for slots 1 to 6.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_1)
            {
                // NowLevelPoint fills the current-experience label and IndexLevelPoint fills the
                // level label.
                GameObject.Find("NowExHero0").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[0].ToString();
                GameObject.Find("NowLevelHero0").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0].ToString();
                // IndexLevelPoint − 1 below 4 means levels 1 to 4, which read their goal from
                // GoalLevelPoint column level − 1. Example: level 3 reads GoalLevelPoint[0, 2].
                // Any higher level shows 5 and MAX with blank experience.
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0] - 1 < 4)
                {
                    GameObject.Find("GoalExHero0").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[0, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0] - 1].ToString();
                }
                else
                {
                    // At the top level the goal and experience are blanked, and SlushHero0 shows
                    // MAX.
                    GameObject.Find("GoalExHero0").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero0").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero0").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero0").GetComponent<UILabel>().text = "MAX";
                }
                // The price label is hidden for an owned hero; the unowned branch below does the
                // reverse.
                GameObject.Find("PriceHero0").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero0").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero0").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero0").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero0").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero0").GetComponent<UILabel>().enabled = true;
                Debug.Log("shop11111111111111");
            }
            else
            {
                GameObject.Find("PriceHero0").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero0").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero0").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero0").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero0").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero0").GetComponent<UILabel>().enabled = false;
                Debug.Log("shop222222");
            }

            // Slot 1: the same logic using StatePlayerBuy_2, index 1 and labels ending in 1.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_2)
            {
                GameObject.Find("NowExHero1").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[1].ToString();
                GameObject.Find("NowLevelHero1").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1].ToString();
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1] - 1 < 4)
                {
                    GameObject.Find("GoalExHero1").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[1, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1] - 1].ToString();
                }
                else
                {
                    GameObject.Find("GoalExHero1").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero1").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero1").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero1").GetComponent<UILabel>().text = "MAX";
                }
                GameObject.Find("PriceHero1").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero1").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero1").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero1").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero1").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero1").GetComponent<UILabel>().enabled = true;
            }
            else
            {
                GameObject.Find("PriceHero1").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero1").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero1").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero1").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero1").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero1").GetComponent<UILabel>().enabled = false;
            }

            // Slot 2: the same logic using StatePlayerBuy_3, index 2 and labels ending in 2.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3)
            {
                GameObject.Find("NowExHero2").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[2].ToString();
                GameObject.Find("NowLevelHero2").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2].ToString();
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2] - 1 < 4)
                {
                    GameObject.Find("GoalExHero2").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[2, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2] - 1].ToString();
                }
                else
                {
                    GameObject.Find("GoalExHero2").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero2").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero2").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero2").GetComponent<UILabel>().text = "MAX";
                }
                GameObject.Find("PriceHero2").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero2").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero2").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero2").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero2").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero2").GetComponent<UILabel>().enabled = true;
            }
            else
            {
                GameObject.Find("PriceHero2").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero2").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero2").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero2").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero2").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero2").GetComponent<UILabel>().enabled = false;
            }

            // Slot 3: the same logic using StatePlayerBuy_4, index 3 and labels ending in 3.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_4)
            {
                GameObject.Find("NowExHero3").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[3].ToString();
                GameObject.Find("NowLevelHero3").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3].ToString();
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3] - 1 < 4)
                {
                    GameObject.Find("GoalExHero3").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[3, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3] - 1].ToString();
                }
                else
                {
                    GameObject.Find("GoalExHero3").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero3").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero3").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero3").GetComponent<UILabel>().text = "MAX";
                }
                GameObject.Find("PriceHero3").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero3").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero3").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero3").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero3").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero3").GetComponent<UILabel>().enabled = true;
            }
            else
            {
                GameObject.Find("PriceHero3").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero3").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero3").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero3").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero3").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero3").GetComponent<UILabel>().enabled = false;
            }

            // Slot 4: the same logic using StatePlayerBuy_5, index 4 and labels ending in 4.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_5)
            {
                GameObject.Find("NowExHero4").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[4].ToString();
                GameObject.Find("NowLevelHero4").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4].ToString();
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4] - 1 < 4)
                {
                    GameObject.Find("GoalExHero4").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[4, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4] - 1].ToString();
                }
                else
                {
                    GameObject.Find("GoalExHero4").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero4").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero4").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero4").GetComponent<UILabel>().text = "MAX";
                }
                GameObject.Find("PriceHero4").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero4").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero4").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero4").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero4").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero4").GetComponent<UILabel>().enabled = true;
            }
            else
            {
                GameObject.Find("PriceHero4").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero4").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero4").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero4").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero4").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero4").GetComponent<UILabel>().enabled = false;
            }

            // Slot 5: the same logic using StatePlayerBuy_6, index 5 and labels ending in 5.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_6)
            {
                GameObject.Find("NowExHero5").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[5].ToString();
                GameObject.Find("NowLevelHero5").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5].ToString();
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5] - 1 < 4)
                {
                    GameObject.Find("GoalExHero5").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[5, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5] - 1].ToString();
                }
                else
                {
                    GameObject.Find("GoalExHero5").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero5").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero5").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero5").GetComponent<UILabel>().text = "MAX";
                }

                GameObject.Find("PriceHero5").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero5").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero5").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero5").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero5").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero5").GetComponent<UILabel>().enabled = true;
            }
            else
            {
                GameObject.Find("PriceHero5").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero5").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero5").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero5").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero5").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero5").GetComponent<UILabel>().enabled = false;
            }

            // Slot 6: the same logic using StatePlayerBuy_7, index 6 and labels ending in 6.
            if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_7)
            {
                GameObject.Find("NowExHero6").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[6].ToString();
                GameObject.Find("NowLevelHero6").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6].ToString();
                if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6] - 1 < 4)
                {
                    GameObject.Find("GoalExHero6").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[6, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6] - 1].ToString();
                }
                else
                {
                    GameObject.Find("GoalExHero6").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("NowLevelHero6").GetComponent<UILabel>().text = "5";
                    GameObject.Find("NowExHero6").GetComponent<UILabel>().text = string.Empty;
                    GameObject.Find("SlushHero6").GetComponent<UILabel>().text = "MAX";
                }
                GameObject.Find("PriceHero6").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowLevelHero6").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowExHero6").GetComponent<UILabel>().enabled = true;
                GameObject.Find("GoalExHero6").GetComponent<UILabel>().enabled = true;
                GameObject.Find("LvHero6").GetComponent<UILabel>().enabled = true;
                GameObject.Find("SlushHero6").GetComponent<UILabel>().enabled = true;
            }
            else
            {
                GameObject.Find("PriceHero6").GetComponent<UILabel>().enabled = false;

                GameObject.Find("PriceHero6").GetComponent<UILabel>().enabled = true;
                GameObject.Find("NowLevelHero6").GetComponent<UILabel>().enabled = false;
                GameObject.Find("NowExHero6").GetComponent<UILabel>().enabled = false;
                GameObject.Find("GoalExHero6").GetComponent<UILabel>().enabled = false;
                GameObject.Find("LvHero6").GetComponent<UILabel>().enabled = false;
                GameObject.Find("SlushHero6").GetComponent<UILabel>().enabled = false;
            }
            // UIController's ShopView runs only after all seven slots are filled.
            GameObject.Find("UIController").SendMessage("ShopView");
        }
        else
        {
            // The shop image is already showing, so this call closes the shop.
            LeaveShop();
        }
    }
    /// <summary>
    /// Rebuilds the shop display after hero levels change. Each of the seven placed-hero menu
    /// sprites gets the sprite for its hero's current level. Then every hero slot's labels are
    /// redone as in EnterShop, and each owned hero's shop portrait on MoneyControl gets its level
    /// sprite.
    /// </summary>
    public void RefreshShop()
    {
        for (int i = 0; i < 7; i++)
        {
            // Character 10 of the current sprite name is read as the hero number. Example: in
            // UI_main_H0302_2 that character is 3. A name shorter than 11 characters or without a
            // digit there makes the indexing or int.Parse throw.
            Debug.Log("namechk" + int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()));
            // Hero numbers 1 to 7 map to IndexLevelPoint 0 to 6; a sprite whose digit falls
            // outside 1 to 7 is left unchanged.
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 1)
            {
                // The rebuilt name keeps the same prefix, so character 10 still holds the hero
                // number on later passes. Example: hero 1 at level 4 becomes UI_main_H0102_4.
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0102_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0102_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0];
            }
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 2)
            {
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0202_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0202_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1];
            }
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 3)
            {
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0302_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0302_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2];
            }
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 4)
            {
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0402_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0402_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3];
            }
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 5)
            {
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0502_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0502_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4];
            }
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 6)
            {
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0602_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0602_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5];
            }
            if (int.Parse(GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName[10].ToString()) == 7)
            {
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0702_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6];
                GameObject.Find("GM").GetComponent<PlayerControl>().PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0702_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6];
            }
        }

        // Slot 0 labels follow the same owned/unowned rule as in EnterShop. An owned hero's
        // portrait in PlayerSettingSprite_1 also becomes UI_shop_H0102 followed by its level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_1)
        {
            GameObject.Find("NowExHero0").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[0].ToString();
            GameObject.Find("NowLevelHero0").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0].ToString();
            Debug.Log("INDEXCATCH-->" + (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0] - 1).ToString());
            // Same level test as EnterShop: levels 1 to 4 read GoalLevelPoint[0, level − 1], and
            // anything else shows 5 and MAX.
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0] - 1 < 4)
            {
                GameObject.Find("GoalExHero0").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[0, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero0").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero0").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero0").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero0").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero0").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero0").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero0").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero0").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero0").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero0").GetComponent<UILabel>().enabled = true;
            // The portrait name goes to both the UISprite and normalSprite, so the button does not
            // switch back to the old level's image.
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_1.GetComponent<UISprite>().spriteName = "UI_shop_H0102_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite = "UI_shop_H0102_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0].ToString();
        }
        else
        {
            GameObject.Find("PriceHero0").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero0").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero0").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero0").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero0").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero0").GetComponent<UILabel>().enabled = false;
        }

        // Slot 1, with its portrait in PlayerSettingSprite_2 named UI_shop_H0202 plus the level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_2)
        {
            GameObject.Find("NowExHero1").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[1].ToString();
            GameObject.Find("NowLevelHero1").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1].ToString();
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1] - 1 < 4)
            {
                GameObject.Find("GoalExHero1").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[1, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero1").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero1").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero1").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero1").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero1").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero1").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero1").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero1").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero1").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero1").GetComponent<UILabel>().enabled = true;
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_2.GetComponent<UISprite>().spriteName = "UI_shop_H0202_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite = "UI_shop_H0202_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1].ToString();
        }
        else
        {
            GameObject.Find("PriceHero1").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero1").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero1").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero1").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero1").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero1").GetComponent<UILabel>().enabled = false;
        }

        // Slot 2, with its portrait in PlayerSettingSprite_3 named UI_shop_H0302 plus the level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3)
        {
            GameObject.Find("NowExHero2").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[2].ToString();
            GameObject.Find("NowLevelHero2").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2].ToString();
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2] - 1 < 4)
            {
                GameObject.Find("GoalExHero2").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[2, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero2").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero2").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero2").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero2").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero2").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero2").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero2").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero2").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero2").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero2").GetComponent<UILabel>().enabled = true;
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_3.GetComponent<UISprite>().spriteName = "UI_shop_H0302_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite = "UI_shop_H0302_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2].ToString();
        }
        else
        {
            GameObject.Find("PriceHero2").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero2").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero2").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero2").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero2").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero2").GetComponent<UILabel>().enabled = false;
        }

        // Slot 3, with its portrait in PlayerSettingSprite_4 named UI_shop_H0402 plus the level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_4)
        {
            GameObject.Find("NowExHero3").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[3].ToString();
            GameObject.Find("NowLevelHero3").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3].ToString();
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3] - 1 < 4)
            {
                GameObject.Find("GoalExHero3").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[3, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero3").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero3").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero3").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero3").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero3").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero3").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero3").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero3").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero3").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero3").GetComponent<UILabel>().enabled = true;
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_4.GetComponent<UISprite>().spriteName = "UI_shop_H0402_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite = "UI_shop_H0402_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3].ToString();
        }
        else
        {
            GameObject.Find("PriceHero3").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero3").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero3").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero3").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero3").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero3").GetComponent<UILabel>().enabled = false;
        }

        // Slot 4, with its portrait in PlayerSettingSprite_5 named UI_shop_H0502 plus the level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_5)
        {
            GameObject.Find("NowExHero4").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[4].ToString();
            GameObject.Find("NowLevelHero4").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4].ToString();
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4] - 1 < 4)
            {
                GameObject.Find("GoalExHero4").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[4, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero4").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero4").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero4").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero4").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero4").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero4").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero4").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero4").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero4").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero4").GetComponent<UILabel>().enabled = true;
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_5.GetComponent<UISprite>().spriteName = "UI_shop_H0502_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite = "UI_shop_H0502_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4].ToString();
        }
        else
        {
            GameObject.Find("PriceHero4").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero4").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero4").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero4").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero4").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero4").GetComponent<UILabel>().enabled = false;
        }

        // Slot 5, with its portrait in PlayerSettingSprite_6 named UI_shop_H0602 plus the level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_6)
        {
            GameObject.Find("NowExHero5").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[5].ToString();
            GameObject.Find("NowLevelHero5").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5].ToString();
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5] - 1 < 4)
            {
                GameObject.Find("GoalExHero5").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[5, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero5").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero5").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero5").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero5").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero5").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero5").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero5").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero5").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero5").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero5").GetComponent<UILabel>().enabled = true;
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_6.GetComponent<UISprite>().spriteName = "UI_shop_H0602_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite = "UI_shop_H0602_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5].ToString();
        }
        else
        {
            GameObject.Find("PriceHero5").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero5").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero5").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero5").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero5").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero5").GetComponent<UILabel>().enabled = false;
        }

        // Slot 6, with its portrait in PlayerSettingSprite_7 named UI_shop_H0702 plus the level.
        if (GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_7)
        {
            GameObject.Find("NowExHero6").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[6].ToString();
            GameObject.Find("NowLevelHero6").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6].ToString();
            if (GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6] - 1 < 4)
            {
                GameObject.Find("GoalExHero6").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<LevelUpControl>().GoalLevelPoint[6, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6] - 1].ToString();
            }
            else
            {
                GameObject.Find("GoalExHero6").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("NowLevelHero6").GetComponent<UILabel>().text = "5";
                GameObject.Find("NowExHero6").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("SlushHero6").GetComponent<UILabel>().text = "MAX";
            }
            GameObject.Find("PriceHero6").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero6").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowExHero6").GetComponent<UILabel>().enabled = true;
            GameObject.Find("GoalExHero6").GetComponent<UILabel>().enabled = true;
            GameObject.Find("LvHero6").GetComponent<UILabel>().enabled = true;
            GameObject.Find("SlushHero6").GetComponent<UILabel>().enabled = true;
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_7.GetComponent<UISprite>().spriteName = "UI_shop_H0702_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6].ToString();
            GameObject.Find("UIController").GetComponent<MoneyControl>().PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite = "UI_shop_H0702_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6].ToString();
        }
        else
        {
            GameObject.Find("PriceHero6").GetComponent<UILabel>().enabled = false;

            GameObject.Find("PriceHero6").GetComponent<UILabel>().enabled = true;
            GameObject.Find("NowLevelHero6").GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero6").GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero6").GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero6").GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero6").GetComponent<UILabel>().enabled = false;
        }
            
    }
    /// <summary>
    /// Closes the shop. It restores the shop button sprite, returns the UI root to z 20000, and
    /// turns the attack button and placement colliders back on. It hides shop sprites, labels and
    /// the upgrade, lack-gold and hero popups, then resumes time and asks GM to save.
    /// </summary>
    public void LeaveShop()
    {
        GameObject.Find("ShopEnter").GetComponent<UISprite>().spriteName = "UI_main_shop";
        GameObject.Find("ShopEnter").GetComponent<UIButton>().normalSprite = "UI_main_shop";
        // The Shop panel's widgets are marked static again; EnterShop set the flag to false while
        // the shop was open.
        GameObject.Find("Shop").GetComponent<UIPanel>().widgetsAreStatic = true;
        GameObject.Find("UI Root (2D)").transform.position = new Vector3(0, 0, 20000f);
        GameObject.Find("AttackButton").GetComponent<UIButton>().enabled = true;
        GameObject.Find("PlayerSettingRed").GetComponent<UISprite>().enabled = false;
        gos = GameObject.FindGameObjectsWithTag("PlaceArray");
        foreach (GameObject go in gos)
        {
            go.collider.enabled = true;
        }
        // Shop player colliders go off again, returning to the state Start set.
        tempgos = GameObject.FindGameObjectsWithTag("ShopPlayer");
        foreach (GameObject go in tempgos)
        {
            go.transform.collider.enabled = false;
            go.GetComponent<UISprite>().enabled = false;
        }
        tempgos = GameObject.FindGameObjectsWithTag("ShopLabel");
        foreach (GameObject go in tempgos)
        {
            go.GetComponent<UILabel>().enabled = false;
        }

        // Popups opened from inside the shop lose both sprite and collider, so none of them stays
        // clickable after leaving.
        tempgos = GameObject.FindGameObjectsWithTag("UpgradePopUp");
        foreach (GameObject go in tempgos)
        {
            go.transform.collider.enabled = false;
            go.GetComponent<UISprite>().enabled = false;
        }

        tempgos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
        foreach (GameObject go in tempgos)
        {
            go.transform.collider.enabled = false;
            go.GetComponent<UISprite>().enabled = false;
        }

        tempgos = GameObject.FindGameObjectsWithTag("HeroPopUp");
        foreach (GameObject go in tempgos)
        {
            go.transform.collider.enabled = false;
            go.GetComponent<UISprite>().enabled = false;
        }
        // Slot labels are found by name with suffixes 0 to 6, the same seven slots that EnterShop
        // and RefreshShop fill.
        for (int i = 0; i < 7; i++)
        {
            GameObject.Find("PriceHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
        }

        // Time resumes without checking other overlays, and the save request follows.
        Time.timeScale = 1;
        GameObject.Find("GM").SendMessage("SaveGame");
    }
    /// <summary>
    /// Runs the same close steps as LeaveShop, except that it leaves the UpgradePopUp,
    /// LackGoldPopUp and HeroPopUp objects as they are and does not change Time.timeScale. It still
    /// asks GM to save at the end.
    /// </summary>
    public void LeaveShop2()
    {
        GameObject.Find("ShopEnter").GetComponent<UISprite>().spriteName = "UI_main_shop";
        GameObject.Find("ShopEnter").GetComponent<UIButton>().normalSprite = "UI_main_shop";
        GameObject.Find("Shop").GetComponent<UIPanel>().widgetsAreStatic = true;
        GameObject.Find("UI Root (2D)").transform.position = new Vector3(0, 0, 20000f);
        GameObject.Find("PlayerSettingRed").GetComponent<UISprite>().enabled = false;
        // PlaceArray is fetched before the attack button is re-enabled, and the loop below then
        // turns those colliders back on.
        gos = GameObject.FindGameObjectsWithTag("PlaceArray");
        GameObject.Find("AttackButton").GetComponent<UIButton>().enabled = true;
        foreach (GameObject go in gos)
        {
            go.collider.enabled = true;
        }
        tempgos = GameObject.FindGameObjectsWithTag("ShopPlayer");
        foreach (GameObject go in tempgos)
        {
            go.transform.collider.enabled = false;
            go.GetComponent<UISprite>().enabled = false;
        }
        tempgos = GameObject.FindGameObjectsWithTag("ShopLabel");
        foreach (GameObject go in tempgos)
        {
            go.GetComponent<UILabel>().enabled = false;
        }

        // Hides all six labels of each of the seven slots by name, as LeaveShop does.
        for (int i = 0; i < 7; i++)
        {
            GameObject.Find("PriceHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowLevelHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("NowExHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("GoalExHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("LvHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
            GameObject.Find("SlushHero" + i.ToString()).GetComponent<UILabel>().enabled = false;
        }
        GameObject.Find("GM").SendMessage("SaveGame");
    }
}
