// The menu's jobs: start, main menu, sound settings, booking code, links, rankings, princesses,
// in-app store, ads, cloud save and AdStore.
using System.Globalization;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from its own new Game, and so from a new temporary save file, so no test's
/// saved values carry into another.
/// </summary>
public class MenuTests
{
	[Fact]
	public void LogoGoesOnToMain()
	{
		var game = new Game();
		// LogoControl is found right after start and is gone after 0.1 s of game time, when the
		// main menu's GameStart object is found instead.
		Assert.NotNull(GameObject.Find("LogoControl"));
		game.Do("wait 0.1");
		Assert.Null(GameObject.Find("LogoControl"));
		Assert.NotNull(GameObject.Find("GameStart"));
	}

	[Fact]
	public void MainMenuOpensInTheSystemLanguageWithMusicAndAds()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// Under ja-JP the Application.systemLanguage stub answers Japanese, so the menu's buttons
		// should take the Japanese atlas; the finally block puts the culture back for the tests
		// that run after this one.
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		try {
			string shown = new Game().Do("wait 1");
			// A new save file starts empty and GetInt gives 0 for a missing key, so reading 1 for
			// both settings shows the menu wrote them on its first opening.
			Assert.Equal(1, PlayerPrefs.GetInt("EffectSound"));
			Assert.Equal(1, PlayerPrefs.GetInt("MusicSound"));
			Assert.Contains("sound S_Openning", shown);
			Assert.Contains("0000000002 shown", shown);
			Assert.Contains("GameFeat: icons shown", shown);
			Assert.Equal("JapaneseText", Game.Get<UISprite>("GoogleButton").atlas.name);
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void SoundSettingsAreKeptAndSilenceTheButtons()
	{
		var game = new Game();
		game.Do("wait 1", "click GameStart ViewSound", "click GameStart MusicOff", "click GameStart SoundEffectOff");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicSound"));
		Assert.Equal("music_off_on", Game.Get<UISprite>("MusicOff").spriteName);
		// Switching music off leaves the opening clip's AudioSource disabled, and with effects off
		// the reopened sound menu prints no button sound; switching music back on prints the
		// opening clip again.
		Assert.False(Game.Get<SoundControl>("SoundManager").GetComponents<AudioSource>().First(a => a.clip.name == "S_Openning").enabled);
		Assert.DoesNotContain("sound normalbutton", game.Do("click GameStart Cancel", "click GameStart ViewSound"));
		Assert.Contains("sound S_Openning", game.Do("click GameStart MusicOn"));
	}

	[Fact]
	public void BookingCodeUnlocksHeroThreeInAnyCaseAndRefusesAWrongOrEmptyOne()
	{
		var game = new Game();
		game.Do("wait 1", "click GameStart OpenCode");
		// A wrong code, then an empty one (type with no text), both show FailMessage and leave
		// hero three unbought; only towerhero shows OkMessage and saves both flags as 1.
		Assert.Contains("sound error", game.Do("type InputLabel nocode", "click GameStart CodeCheck"));
		Assert.True(Game.Shown("FailMessage"));
		game.Do("click GameStart CloseFailCode", "type InputLabel", "click GameStart CodeCheck");
		Assert.True(Game.Shown("FailMessage"));
		Assert.Equal(0, PlayerPrefs.GetInt("StatePlayerBuy_3"));
		game.Do("click GameStart CloseFailCode", "type InputLabel towerhero", "click GameStart CodeCheck");
		Assert.True(Game.Shown("OkMessage"));
		Assert.Equal(1, PlayerPrefs.GetInt("StatePlayerBuy_3"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerBuyList3"));
	}

	[Fact]
	public void LinksOpenAndQuitEndsTheGame()
	{
		var game = new Game();
		game.Do("wait 1");
		Assert.Contains("OpenURL http://www.studio-site.example/ddc/", game.Do("click GameStart OpenHomepage"));
		Assert.Contains("privacypolicy.html", game.Do("click GameStart OpenPrivacy"));
		string line = game.Do("click GameStart OpenLine");
		Assert.Contains("OpenURL https://store.line.me/", line);
		Assert.Contains("AdStore: event buy10gold", line);
		// The Application.Quit stub sets the engine's quit flag, which is what this checks after
		// GameQuit.
		Assert.False(Host.Command("click GameStart GameQuit"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void RankingsShowWhatThePlayPosted()
	{
		var game = new Game();
		// Entering DDC2015 comes before ViewRanking here, and the test expects the sign-in message
		// afterwards; one Stage played and left then posts a high floor of 1 to the leaderboard.
		game.Do("wait 1", "click GameStart OpenCode", "type InputLabel DDC2015", "click GameStart CodeCheck");
		Assert.Contains("PlayGames: signed in", game.Do("click GameStart ViewRanking"));
		game.Do("click GameStart GameLoad", "wait 1", "click GM QuitGame", "wait 1");
		Assert.Contains("HighFloorLeaderboard 1", game.Do("click GameStart ViewLeaderBoard"));
		Assert.Contains("ElfPurchaseAchievement", game.Do("click GameStart ViewAchievement"));
	}

	[Fact]
	public void PrincessCardsAreDrawnKeptAndShown()
	{
		var game = new Game();
		game.Do("wait 1");
		// CalculatePrincess takes index Mathf.Max(floor / 25, 1) - 1: any floor from 0 to 49 gives
		// index 0, floor 60 gives 2 - 1 = 1, so a new game draws the first of CardNames and saves
		// Princess_ with that name as 1.
		Assert.Contains("Princess 01_card", game.Do("click GameStart CalculatePrincess"));
		game.Do("click GameStart PrincessOpen");
		// PrincessOpen keeps child 0 of PrincessSet for the background, so child 1 stands for the
		// first card (now kept) and child 2 for the second (not yet drawn).
		Assert.True(Engine.FindAny("PrincessSet").transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Engine.FindAny("PrincessSet").transform.GetChild(2).gameObject.activeSelf);
		game.Do("click GameStart Cancel");
		Assert.False(Engine.FindAny("PrincessSet").transform.GetChild(1).gameObject.activeSelf);

		// The ending shows CardResult with 00_card after 3 s and has hidden it 4 s later.
		game.Do("click GameStart EndingStart", "wait 3");
		Assert.Equal("00_card", Game.Get<SpriteRenderer>("CardResult").sprite.name);
		Assert.True(Game.Get<SpriteRenderer>("CardResult").enabled);
		game.Do("wait 4");
		Assert.False(Game.Get<SpriteRenderer>("CardResult").enabled);
	}

	[Fact]
	public void InAppStoreGrantsNothingUnpaidAndGoldWhenPaid()
	{
		var game = new Game();
		game.Do("wait 1", "click GameStart OpenInApp");
		// Unibiller pays nothing unless PaysInTests is set, so none of the three products grants
		// ads removal or gold.
		Assert.Contains("Unibill: noads not paid", game.Do("click InAppControl LeftInAppStart"));
		game.Do("click InAppControl CenterInAppStart", "click InAppControl RightInAppStart");
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Contains("Tapjoy: offer wall opened", game.Do("click InAppControl TapjoyOpen"));

		// Setting the flag only inside try, and clearing it in finally, keeps every other test's
		// purchases unpaid even if this click throws.
		Unibiller.PaysInTests = true;
		try {
			game.Do("click InAppControl CenterInAppStart");
		} finally {
			Unibiller.PaysInTests = false;
		}
		Assert.Equal(5000000, PlayerPrefs.GetInt("TotalMoney"));
		game.Do("click InAppControl ComeBackGame");
		// ComeBackGame removes the store from the scene entirely (not just hides it) and brings
		// the main menu back.
		Assert.Null(Engine.FindAny("InAppControl"));
		Assert.NotNull(GameObject.Find("GameStart"));
	}

	[Fact]
	public void RemovedAdsKeepTheBannerAndInterstitialsAway()
	{
		var game = new Game();
		// The flag is set after the game starts but before the menu opens, so neither the banner
		// nor any interstitial prints; once it is cleared, reopening the store shows the banner
		// again.
		PlayerPrefs.SetInt("RemoveAds", 1);
		string shown = game.Do("wait 1", "click GameStart OpenInApp");
		Assert.DoesNotContain("AdMob: banner shown", shown);
		Assert.DoesNotMatch("interstitial .* shown", shown);
		PlayerPrefs.SetInt("RemoveAds", 0);
		Assert.Contains("AdMob: banner shown", game.Do("click InAppControl ComeBackGame", "click GameStart OpenInApp"));
	}

	/// <summary>
	/// Records the bytes of the latest load, so a load that reports nothing leaves the previous
	/// value in place; on a conflict it keeps the server's copy.
	/// </summary>
	sealed class Slot : OnStateLoadedListener
	{
		public byte[] Data;
		public void OnStateLoaded(bool success, int slot, byte[] data) { Data = data; }
		public byte[] OnStateConflict(int slot, byte[] local, byte[] server) { return server; }
		public void OnStateSaved(bool success, int slot) {}
	}

	[Fact]
	public void CloudSaveKeepsASlotOnlyWhenSignedIn()
	{
		var game = new Game();
		game.Do("wait 1");
		// Slot 4 is saved and loaded before ViewGoogle signs in; slot 3 is saved after.
		CloudSave.Instance.SaveState(4, new byte[] { 9 });
		CloudSave.Instance.LoadState(4);
		game.Do("click GameStart ViewGoogle");
		CloudSave.Instance.SaveState(3, new byte[] { 1, 2, 3 });
		var slot = new Slot();
		((PlayGamesPlatform)Social.Active).LoadState(3, slot);
		Assert.Equal(new byte[] { 1, 2, 3 }, slot.Data);
		((PlayGamesPlatform)Social.Active).LoadState(4, slot);
		// This passes only if the load of slot 4 reports null, overwriting the {1, 2, 3} kept from
		// slot 3, which shows the save made before sign-in was not kept.
		Assert.Null(slot.Data);
	}

	[Fact]
	public void AdStoreTracksAtStartAndCountsEvents()
	{
		var game = new Game();
		Assert.Contains("AdStore: tracking dondon://", game.Do("wait 1"));
		Assert.Contains("AdStore: event buy5gold", game.Do("click AdStore AdStoreBuy5Gold"));
		Assert.Contains("AdStore: event buynoad", game.Do("click AdStore AdStoreNoAd"));
		Assert.Contains("AdStore: event tapjoy", game.Do("click AdStore AdStoreTapjoy"));
		Assert.Contains("AdStore: event line", game.Do("click AdStore AdStoreLine"));
	}
}
