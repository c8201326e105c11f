// The Stage's jobs: its store, starting a game, battle, floors won and lost, game over, the attack and special
// buttons, the shop, buying heroes, placement, level-up, save and restart, and the shop's interstitial.
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
	[Fact]
	public void StageStoreGrantsNothingUnpaidAndFiveMillionGoldWhenPaid()
	{
		// Only the tutorial flag is saved, so the Stage starts with 0 gold.
		var game = new Game().Play();
		var money = Game.Get<MoneyControl>("UIController");
		Assert.Contains("Unibill: plus5000000 not paid", game.Do("click UIController CenterInAppStart"));
		Assert.Equal(0, money.TotalMoney);

		// Static flag, reset in finally as in the menu store test.
		Unibiller.PaysInTests = true;
		try {
			game.Do("click UIController CenterInAppStart");
		} finally {
			Unibiller.PaysInTests = false;
		}
		Assert.Equal(5000000, money.TotalMoney);
		// The label uses thousands separators. The saved value has none.
		Assert.Equal("5,000,000", Game.Get<UILabel>("Money").text);
		Assert.Equal(5000000, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Fact]
	public void FirstPlayOpensOnFloorOneWithTheTutorialPausingTimeToItsLastPage()
	{
		// Unlike Play, no tutorial flag is saved, so the tutorial runs. The gold is saved before
		// the Stage loads.
		var game = new Game();
		PlayerPrefs.SetInt("TotalMoney", 1234);
		game.Stage();
		Assert.Equal("1F", Game.Get<UILabel>("Floor3Label").text);
		Assert.Equal("4F", Game.Get<UILabel>("Floor6Label").text);
		Assert.Equal("1,234", Game.Get<UILabel>("Money").text);
		Assert.Equal(new[] { "M_E01" }, Game.Get<MonsterOrder>("GM").MonsterReadyList.Select(m => m.name));
		Assert.True(Game.Shown("TutorialText"));
		Assert.Equal(0, Time.timeScale);

		// Ten clicks move pages 2 to 11 and leave page 11 up. The twelfth closes it and restores
		// time.
		for (int page = 2; page <= 11; page++) game.Do("click TouchController TutorialText");
		Assert.Equal("Tutorial_11", Game.Get<UISprite>("TutorialText").spriteName);
		Assert.True(Game.Shown("TutorialText"));
		game.Do("click TouchController TutorialText");
		Assert.False(Game.Shown("TutorialText"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
	}

	[Fact]
	public void BattleHeroesAndMonstersFightAndKillsPayGold()
	{
		var game = new Game().Play();
		Assert.False(Game.Get<SpriteRenderer>("TalkImage1").enabled);
		game.Do("wait 4.25"); // the first monster comes after the floor's regen time
		Assert.All(Game.Heroes(), h => Assert.Equal("H_1", h.name));
		Assert.All(Game.Monsters(), m => Assert.Equal("M_E01", m.name));
		// The front pair: the rightmost hero and the monster with StateFront 1.
		PlayerMove hero = Game.Heroes().OrderBy(h => h.transform.position.x).Last();
		MonsterMove monster = Game.Monsters().Single(m => m.StateFront == 1);
		Assert.True(hero.PlayerHp < hero.PlayerPullHp);
		Assert.Equal(hero.PlayerHp.ToString(), Game.Get<SpriteText>("HPLabel").Text);
		Assert.Equal(monster.MonsterHp.ToString(), Game.Get<SpriteText>("MonsterHPLabel").Text);

		game.Do("wait 1.5"); // the monster falls and its gold comes up
		var player = Game.Get<PlayerControl>("GM");
		var money = Game.Get<MoneyControl>("UIController");
		Assert.True(player.KillNumber > 0);
		Assert.Equal(player.KillNumber.ToString(), Game.Get<UILabel>("KillNumber").text);
		Assert.True(money.TotalMoney > 0);
		// "#,##0" gives the same separators as the label, e.g. 1234 as "1,234".
		Assert.Equal(money.TotalMoney.ToString("#,##0"), Game.Get<UILabel>("Money").text);
		game.Do("wait 7.25"); // bubbles are drawn again every eight seconds
		// Heroes keep being made, eight or more by now.
		Assert.True(Game.Heroes().Length >= 8);
		Assert.True(Game.Get<SpriteRenderer>("TalkImage1").enabled);
	}

	[Fact]
	public void FloorWonPastFiftyPlaysTheEndingDrawsACardAndPaysTheReward()
	{
		// The huge upgrade counts make winning floor 50 sure within 34 seconds.
		var game = new Game().Resume(("ResetFloor", 50), ("AttackUpgradeCount0", 10000), ("HPUpgradeCount0", 10000));
		string shown = game.Do("wait 34");
		Assert.Contains("sound FloorUP", shown);
		Assert.Equal(51, Game.Get<PlayerControl>("GM").FightNowIndex);
		// Floor0Label is three above the current floor: 51 reads 54F.
		Assert.Equal("54F", Game.Get<UILabel>("Floor0Label").text);
		Assert.Equal(51, PlayerPrefs.GetInt("SaveBestFloor"));
		Assert.Equal(51, PlayerPrefs.GetInt("ResetFloor"));
		Assert.Contains("sound S_Ending", shown);
		Assert.Equal("02_card", Game.Get<SpriteRenderer>("CardResult").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Princess_02_card"));
		Assert.True(Game.Shown("ClearText2"));
		Assert.Equal(0, Time.timeScale);

		var money = Game.Get<MoneyControl>("UIController");
		int before = money.TotalMoney;
		// Two clicks show the 150,000 reward. The third pays it and closes the text.
		game.Do("click TouchController ClearText2", "click TouchController ClearText2");
		Assert.Equal("150,000", Game.Get<UILabel>("ClearMoney").text);
		game.Do("click TouchController ClearText2");
		Assert.Equal(before + 150000, money.TotalMoney);
		Assert.False(Game.Shown("ClearText2"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FloorLostWhenAMonsterReachesTheFarSide()
	{
		// Floor 7 lost drops both controls to 6.
		var game = new Game().Play(("ResetFloor", 7));
		string shown = game.Do("wait 17");
		Assert.Contains("sound FloorDown", shown);
		Assert.Equal(6, Game.Get<PlayerControl>("GM").FightNowIndex);
		Assert.Equal(6, Game.Get<MonsterControl>("GM").FightNowIndex);
		Assert.Equal("3F", Game.Get<UILabel>("Floor6Label").text); // the top floor moved to the bottom
	}

	[Fact]
	public void LastLifeLostEndsTheGameAndComesBackOnTheSavedFloor()
	{
		var game = new Game().Play(("ResetFloor", 7));
		// With one life, losing the floor ends the game.
		Game.Get<PlayerControl>("GM").NowLifeCapacity = 1;
		string shown = game.Do("wait 10.5");
		Assert.NotNull(GameObject.Find("GameOverController"));
		Assert.Contains("AdMob: interstitial ca-app-pub-0000000000000000/0000000002 shown", shown);
		Assert.Contains("AdMob: banner destroyed", shown); // before a new banner is made
		Assert.Equal(1, PlayerPrefs.GetInt("nGameOver"));

		// After the game over the Stage comes back on the saved floor 7, not the lost 6.
		game.Do("wait 3");
		Assert.Null(GameObject.Find("GameOverController"));
		Assert.Equal(7, Game.Get<PlayerControl>("GM").FightNowIndex);
	}

	[Fact]
	public void SpecialAndAttackButtonsHitMonstersThenCoolDown()
	{
		var game = new Game().Play();
		game.Do("wait 22.75"); // two monsters on the third floor, one each regen time
		string effects = game.Do("key Z");
		Assert.Contains("sound SpecialH1", effects);
		Assert.Equal("U_BT_04off", Game.Get<UISprite>("SpecialButton").spriteName);
		// A second press during the cooldown does nothing.
		Assert.DoesNotContain("SpecialH1", game.Do("wait 0.2", "key Z"));
		Assert.Equal(2, Game.Monsters().Length);
		// The special hits both monsters for 10, leaving each at 14.
		Assert.All(Game.Monsters(), m => Assert.Equal(14, m.MonsterHp));
		Assert.Equal("10", Game.Get<SpriteText>("MonsterDamageLabel").Text);
		game.Do("wait 1.5");
		// The cooldown is over after 1.5 seconds.
		Assert.Equal("U_BT_04on", Game.Get<UISprite>("SpecialButton").spriteName);

		// Values keeps each motion's last state by name. A missing key means the motion never
		// started.
		var motion = Game.Get<Animator>("PlayerMotionEffect").Values;
		effects += game.Do("key X", "wait 0.3");
		Assert.Equal(false, motion["H_1_Motion_1"]);
		Assert.DoesNotContain("does not exist", effects); // the first effects turn off no earlier one
		Assert.Equal(3, Game.Get<PlayerControl>("GM").KillNumber);
		// An attack pressed right after the last one starts no second motion. After 0.3 seconds it
		// does.
		game.Do("click TouchController AttackButton");
		Assert.False(motion.ContainsKey("H_1_Motion_2"));
		game.Do("wait 0.3", "click TouchController AttackButton");
		Assert.Equal(false, motion["H_1_Motion_2"]);
	}

	[Fact]
	public void ShopShowsPricesAndUpgradesUntilGoldRunsShort()
	{
		var game = new Game().Play(("TotalMoney", 120));
		var money = Game.Get<MoneyControl>("UIController");
		game.Do("click TouchController EnterShop");
		Assert.Equal(0, Time.timeScale);
		// Attack 10 becomes 12 for 100 G. After that, 12 becomes 15 for 150 G.
		Assert.Equal(new[] { "10", "12", "100 G" }, new[] { "BeforeAttack", "AfterAttack", "PriceAttack" }.Select(n => Game.Get<UILabel>(n).text));

		Assert.Contains("sound HeroUpgrade", game.Do("click UIController AttackUpgrade"));
		// 120 - 100 leaves 20, too little for the HP upgrade.
		Assert.Equal(20, money.TotalMoney);
		Assert.Equal(1, money.AttackUpgradeCount[0]);
		Assert.All(Game.Heroes(), h => Assert.Equal(12, h.PlayerDamage));
		Assert.Equal(new[] { "12", "15", "150 G" }, new[] { "BeforeAttack", "AfterAttack", "PriceAttack" }.Select(n => Game.Get<UILabel>(n).text));

		Assert.Contains("sound error", game.Do("click UIController HPUpgrade"));
		Assert.True(Game.Shown("LackGoldPopUp"));
		Assert.Equal(0, money.HPUpgradeCount[0]);
		game.Do("click UIController LackGoldCancel", "click TouchController LeaveShop");
		Assert.False(Game.Shown("LackGoldPopUp"));
		Assert.False(Game.Shown("ShopImage"));
		Assert.Equal(1, Time.timeScale);

		// Attack and HP shown as Max are not upgraded, though the bonus part alone is under the cap.
		game = new Game().Resume(("TotalMoney", 1000), ("AttackUpgradePlusFirst0", 1999999995), ("HPUpgradePlusFirst0", 1999999995));
		game.Do("click TouchController EnterShop", "click UIController AttackUpgrade", "click UIController HPUpgrade");
		Assert.Equal(new[] { "Max", "Max" }, new[] { "PriceAttack", "PriceHP" }.Select(n => Game.Get<UILabel>(n).text));
		// Nothing was paid for either upgrade.
		Assert.Equal(1000, Game.Get<MoneyControl>("UIController").TotalMoney);
	}

	[Fact]
	public void HeroesAreBoughtWithEnoughGoldOnly()
	{
		// 1,500 gold is too little for hero 3. Hero 2 costs 1,000, leaving 500.
		var game = new Game().Play(("TotalMoney", 1500));
		var money = Game.Get<MoneyControl>("UIController");
		game.Do("click TouchController EnterShop");
		Assert.Contains("sound error", game.Do("click UIController PlayerSetting_3"));
		Assert.True(Game.Shown("HeroLackGoldPopUp"));
		game.Do("click UIController HeroLackGoldCancel", "click UIController PlayerSetting_2");
		Assert.False(Game.Shown("HeroLackGoldPopUp"));
		Assert.True(Game.Shown("HeroPopUp"));
		game.Do("click UIController BuyCancel");
		Assert.False(Game.Shown("HeroPopUp"));
		Assert.Equal(1500, money.TotalMoney);

		Assert.Contains("sound HeroBuy", game.Do("click UIController PlayerBuy_2", "click UIController BuyOK"));
		Assert.Equal(500, money.TotalMoney);
		Assert.True(money.StatePlayerBuy_2);
		Assert.Equal("H_2", Game.Get<PlayerControl>("GM").PlayerBuyList[1].name);
		Assert.Equal("UI_shop_H0202_1", Game.Get<UISprite>("Player_2_Setting").spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerBuyList2"));

		// Each click switches the picture between the explanation and the shop sprite.
		game.Do("click UIController PlayerExplain_4");
		Assert.Equal("UI_shop_4_1", Game.Get<UISprite>("Player_4_Setting").spriteName);
		game.Do("click UIController PlayerExplain_4");
		Assert.Equal("UI_shop_H0401", Game.Get<UISprite>("Player_4_Setting").spriteName);
	}

	[Fact]
	public void PlacementChangesWhoIsMadeAndItsCombinationGivesABonus()
	{
		// Hero 3 unlocked, as the booking code saves it.
		var game = new Game().Play(("PlayerBuyList3", 1), ("StatePlayerBuy_3", 1));
		// Opening placement pauses time until SelectOff.
		game.Do("click GM SelectPlayer2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shown("HelpSelect3"));
		Assert.True(Engine.FindAny("ArrangeBook1").activeSelf);
		game.Do("click GM NextArrangeBook");
		Assert.True(Engine.FindAny("ArrangeBook2").activeSelf);
		Assert.False(Engine.FindAny("ArrangeBook1").activeSelf);

		game.Do("click GM SelectChangePlayer1", "click GM SelectPlayer3", "click GM SelectChangePlayer1",
			"click GM SelectPlayer4", "click GM SelectChangePlayer3", "click TouchController SelectOff");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Engine.FindAny("ArrangeBook2").activeSelf);
		// The swaps spell a combination worth 20 % attack: base 10 × 1.2 = 12 per hero.
		Assert.Equal(20, Game.Get<ArrangePlus>("GM").AttackPlusPercent);
		Assert.Equal("AttackPlus", Game.Get<UISprite>("ArrangePlus0").spriteName);
		Assert.True(Game.Shown("ArrangePlus0"));
		Assert.Equal(12, Game.Heroes().First().PlayerDamage);
		game.Do("wait 2");
		// The newly placed hero 3 is made within 2 seconds.
		Assert.Contains(Game.Heroes(), h => h.name == "H_3");
	}

	[Fact]
	public void UpgradePointsReachingAGoalLevelTheHeroUp()
	{
		// 149 points plus one upgrade reach the goal at index 2. The next goal reads 300.
		var game = new Game().Resume(("TotalMoney", 200), ("NowLevelPoint0", 149), ("IndexLevelPoint0", 2));
		Assert.Equal(2, Game.Heroes().First().PlayerLevelUpDamage);
		Assert.Contains("sound changecostum", game.Do("click TouchController EnterShop", "click UIController AttackUpgrade"));
		GameObject popup = Engine.FindAny("LevelUpPopUp");
		Assert.True(popup.activeSelf);
		Assert.Equal(new[] { "Level-2", "x2.0 x2.0 x2.0", "Level-3", "x3.0 x3.0 x3.0" },
			new[] { 2, 4, 6, 8 }.Select(i => Game.Get<UILabel>("LevelUpText" + i).text));
		Assert.Equal("H_01_2_1", popup.transform.GetChild(11).GetComponent<UISprite>().spriteName);
		Assert.Equal("H_01_3_1", popup.transform.GetChild(12).GetComponent<UISprite>().spriteName);
		Assert.Equal(3, Game.Get<LevelUpControl>("GM").IndexLevelPoint[0]);
		Assert.Equal("300", Game.Get<UILabel>("GoalExHero0").text);
		Assert.All(Game.Heroes(), h => Assert.Equal(3, h.PlayerLevelUpDamage));
		game.Do("click GM ClosePopUp");
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void SavedGameComesBackOnTheNextRunAndEscapeAsksBeforeQuitting()
	{
		var game = new Game().Play(("TotalMoney", 1000));
		// The upgrade costs 100, so 900 is saved. Escape opens the quit message.
		game.Do("click TouchController EnterShop", "click UIController AttackUpgrade", "click TouchController LeaveShop", "key Escape");
		Assert.True(Game.Shown("QuitBG"));
		Assert.Equal(0, Time.timeScale);
		game.Do("key Escape");
		Assert.False(Game.Shown("QuitBG"));
		Assert.Equal(1, Time.timeScale);
		// "quit" ends the run, and leaving the Stage saves first.
		game.Do("click TouchController OpenQuitMessage", "click TouchController ProcessQuitMessage", "quit");
		Assert.NotNull(GameObject.Find("GameStart"));

		// Same save file as a new run. The tutorial flag saved by Play keeps the tutorial away.
		new Game(game.PrefsFile).Stage();
		var money = Game.Get<MoneyControl>("UIController");
		Assert.Equal(900, money.TotalMoney);
		Assert.Equal("900", Game.Get<UILabel>("Money").text);
		Assert.Equal(1, money.AttackUpgradeCount[0]);
		Assert.False(Game.Shown("TutorialText"));
	}

	[Fact]
	public void ShopVisitAfterTenShowsTheMainInterstitialUnlessAdsAreRemoved()
	{
		const string Interstitial = "AdMob: interstitial ca-app-pub-0000000000000000/0000000002 shown";
		var game = new Game().Play();
		AdControl.AdShopCount = 0; // the count starts with the app
		// Ten visits show nothing, and the eleventh shows the interstitial.
		for (int visit = 1; visit <= 10; visit++) Assert.DoesNotContain(Interstitial, game.Do("click TouchController EnterShop"));
		Assert.Contains(Interstitial, game.Do("click TouchController EnterShop"));

		PlayerPrefs.SetInt("RemoveAds", 1);
		string shown = string.Concat(Enumerable.Range(0, 11).Select(visit => game.Do("click TouchController EnterShop")));
		Assert.DoesNotContain(Interstitial, shown);
		// With ads removed, visits are not even counted.
		Assert.Equal(0, AdControl.AdShopCount);
	}
}
