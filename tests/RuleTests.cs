// The rules the Stage's jobs rest on: formation bonuses, upgrade prices, the floors' monster order, floors
// lost and won, game over, level-up and the restart on the first floor.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Theory]
	[InlineData("1116660", 40, 0f, 2f)]
	[InlineData("1324567", 0, 80f, 1f)]
	[InlineData("1234567", 0, 0f, 2f)]
	public void FormationSpellingACombinationGivesItsBonus(string placement, int attack, float speed, float skillActive)
	{
		// Each character of placement is the hero in the slot at its position: hero - '0' turns
		// '6' into 6, so "1116660" saves PlayerSetList0 to 2 as 1, PlayerSetList3 to 5 as 6 and
		// PlayerSetList6 as 0.
		new Game().Resume(placement.Select((hero, slot) => ("PlayerSetList" + slot, hero - '0')).ToArray());
		var bonus = Game.Get<ArrangePlus>("GM");
		// Three 1s with three 6s give 40 % attack and skill activation 2; "1324567" gives 80 %
		// speed and skill activation 1; "1234567" gives skill activation 2 alone.
		Assert.Equal(attack, bonus.AttackPlusPercent);
		Assert.Equal(0, bonus.HealthPlusPercent);
		Assert.Equal(0, bonus.AvoidPlusPercent);
		Assert.Equal(speed, bonus.SpeedPlusPercent);
		Assert.Equal(skillActive, bonus.SkillActivePlusPercent);
	}

	[Fact]
	public void EachUpgradeCostsOneStepMoreAndTheExactPriceIsEnough()
	{
		var game = new Game().Play(("TotalMoney", 250));
		var money = Game.Get<MoneyControl>("UIController");
		// 250 gold buys exactly two attack upgrades, leaving 0, and the price shown for the third
		// is 200 G.
		game.Do("click TouchController EnterShop", "click UIController AttackUpgrade", "click UIController AttackUpgrade");
		Assert.Equal(0, money.TotalMoney);
		Assert.Equal(2, money.AttackUpgradeCount[0]);
		Assert.Equal("200 G", Game.Get<UILabel>("PriceAttack").text);
		// Without enough gold the third click plays the error sound and shows LackGoldPopUp, and
		// the count stays at 2.
		Assert.Contains("sound error", game.Do("click UIController AttackUpgrade"));
		Assert.True(Game.Shown("LackGoldPopUp"));
		Assert.Equal(2, money.AttackUpgradeCount[0]);
	}

	[Fact]
	public void WarriorPassiveUpgradeCutsTheMissChanceByTwo()
	{
		var game = new Game().Play(("TotalMoney", 300));
		game.Do("click TouchController EnterShop", "click UIController PassiveUpgrade");
		Assert.Equal(0, Game.Get<MoneyControl>("UIController").TotalMoney);
		// The single passive upgrade costs all 300 gold; the warrior's value and every hero's
		// PlayerMiss become 6, and the labels show 94 % before, 96 % after and 400 G for the next
		// one.
		Assert.Equal(6, Game.Get<PlayerControl>("GM").PassiveUpgardeData[0]);
		Assert.All(Game.Heroes(), h => Assert.Equal(6, h.PlayerMiss));
		Assert.Equal(new[] { "94 %", "96 %", "400 G" }, new[] { "BeforePassive", "AfterPassive", "PricePassive" }.Select(n => Game.Get<UILabel>(n).text));
	}

	/// <summary>
	/// Floor3 lists 22 monsters and Floor25 lists 21; Monsters prefixes each code with M_ to give
	/// the object names.
	/// </summary>
	const string Floor3 = "E03 E03 E03 E03 E03 D01 D01 D01 E03 E03 E03 E03 D01 D01 D01 E03 E03 E03 E03 D01 D01 D01";
	const string Floor25 = "S04 S04 S04 S04 S04 S04 S06 A04 A04 A04 A04 A04 A04 S06 A05 A05 A05 A05 A05 A05 S06";

	static string[] Monsters(string codes)
	{
		return codes.Split(' ').Select(code => "M_" + code).ToArray();
	}

	[Fact]
	public void FloorReadiesItsMonstersInOrderAndHandsThemOutInTurn()
	{
		new Game().Play(("ResetFloor", 3)).Do("wait 2.5"); // the first monster comes after the floor's regen time
		var order = Game.Get<MonsterOrder>("GM");
		Assert.Equal(Monsters(Floor3), order.MonsterReadyList.Select(m => m.name));
		Assert.Equal("M_E03", Game.Monsters().Single().name);
		order.ReadyOrder();
		// 23 takes: the 22 readied monsters in order, then M_E03 again, the first of a new round
		// once the list runs out.
		Assert.Equal(Monsters(Floor3).Append("M_E03"), Enumerable.Range(0, 23).Select(turn => order.MonsterTake().name));
		order.MonsterReadyList.Clear(); // an empty list is readied anew and hands out its first
		Assert.Equal("M_E03", order.MonsterTake().name);
	}

	[Fact]
	public void EveryTwentyFifthFloorTakesTheTwentyFifthOrder()
	{
		// Floor 50 is readied with the same list as floor 25.
		new Game().Play(("ResetFloor", 50));
		Assert.Equal(Monsters(Floor25), Game.Get<MonsterOrder>("GM").MonsterReadyList.Select(m => m.name));
	}

	[Fact]
	public void FirstFloorLostShowsTheGameOverMessageInsteadOfFalling()
	{
		var game = new Game().Play();
		var player = Game.Get<PlayerControl>("GM");
		// With no heroes left to send and those in play down to 1 HP, 12.5 s later the first floor
		// is lost: the game-over message shows, time stops and the floor stays 1.
		player.NowProduceCapacity = 0; // every hero sent
		game.Do("wait 0.1");
		foreach (PlayerMove hero in Game.Heroes()) hero.PlayerHp = 1; // and worn down
		game.Do("wait 12.5");
		Assert.True(Game.Shown("GameOverMessage"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, player.FightNowIndex);
	}

	[Fact]
	public void FirstEndingPaysItsRewardAfterItsLastPage()
	{
		// Upgrade counts of 10000 let the heroes clear floor 25; the card drawn, 01_card, matches
		// CalculatePrincess's index 0 for floors 25 to 49.
		var game = new Game().Resume(("ResetFloor", 25), ("AttackUpgradeCount0", 10000), ("HPUpgradeCount0", 10000));
		game.Do("wait 30");
		Assert.Equal(26, Game.Get<PlayerControl>("GM").FightNowIndex);
		Assert.Equal("01_card", Game.Get<SpriteRenderer>("CardResult").sprite.name);
		Assert.True(Game.Shown("ClearText"));
		var money = Game.Get<MoneyControl>("UIController");
		int before = money.TotalMoney;
		// Four clicks turn the ending to page clear26_3 with no money paid; the fifth pays 100000,
		// hides the text and sets time back to 1.
		for (int page = 0; page < 4; page++) game.Do("click TouchController ClearText");
		Assert.Equal("clear26_3", Game.Get<UISprite>("ClearText").spriteName);
		Assert.Equal(before, money.TotalMoney);
		game.Do("click TouchController ClearText");
		Assert.Equal(before + 100000, money.TotalMoney);
		Assert.False(Game.Shown("ClearText"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OnlyTheLastLifeLostCountsAGameOver()
	{
		var game = new Game().Play();
		Game.Get<PlayerControl>("GM").NowLifeCapacity = 2;
		// With 2 lives the first loss leaves 1 and saves no game over; the second saves nGameOver
		// as 1 at once, and GameOverController appears 1.1 s later.
		game.Do("click GM NowPlayerNumber", "wait 1.1");
		Assert.Equal("1", Game.Get<UILabel>("NowLifeCapacity").text);
		Assert.Equal(0, PlayerPrefs.GetInt("nGameOver"));
		Assert.NotNull(GameObject.Find("GM"));
		game.Do("click GM NowPlayerNumber");
		Assert.Equal(1, PlayerPrefs.GetInt("nGameOver"));
		game.Do("wait 1.1");
		Assert.NotNull(GameObject.Find("GameOverController"));
	}

	[Fact]
	public void HeroLevelsUpWhenItsUpgradePointsReachFifty()
	{
		var game = new Game().Resume(("NowLevelPoint0", 48));
		var level = Game.Get<LevelUpControl>("GM");
		// Each CheckLevelUp 1 adds one point: 48 becomes 49 with no popup, and reaching 50 raises
		// IndexLevelPoint to 2 and opens LevelUpPopUp.
		game.Do("click GM CheckLevelUp 1");
		Assert.Equal(49, level.NowLevelPoint[0]);
		Assert.Equal(1, level.IndexLevelPoint[0]);
		Assert.False(Engine.FindAny("LevelUpPopUp").activeSelf);
		game.Do("click GM CheckLevelUp 1");
		Assert.Equal(2, level.IndexLevelPoint[0]);
		Assert.True(Engine.FindAny("LevelUpPopUp").activeSelf);
	}

	[Fact]
	public void RestartOnTheFirstFloorShortOfAMillionShowsTheLackGoldPopup()
	{
		var game = new Game().Play(("TotalMoney", 999999), ("ResetFloor", 3));
		game.Do("click GM Re1FGame");
		Assert.True(Game.Shown("RegameOk"));
		Assert.Equal(0, Time.timeScale);
		// 999999 is one gold short of 1000000: the lack-gold popup replaces the confirmation while
		// money and floor 3 stay as they were, and cancelling sets time back to 1.
		game.Do("click GM Re1FGameOk");
		Assert.True(Game.Shown("1FLackGoldPopUp"));
		Assert.False(Game.Shown("RegameOk"));
		Assert.Equal(999999, Game.Get<MoneyControl>("UIController").TotalMoney);
		Assert.Equal(3, Game.Get<PlayerControl>("GM").FightNowIndex);
		game.Do("click GM Re1FGameCancel");
		Assert.False(Game.Shown("1FLackGoldPopUp"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartOnTheFirstFloorForAMillionGoldGoesBackToFloorOne()
	{
		var game = new Game().Play(("TotalMoney", 1000000), ("ResetFloor", 3));
		// Exactly 1000000 is enough: all of it is spent, the floor goes to 1, 1 is saved as
		// ResetFloor and time runs again.
		game.Do("click GM Re1FGame", "click GM Re1FGameOk");
		Assert.Equal(1, Game.Get<PlayerControl>("GM").FightNowIndex);
		Assert.Equal(0, Game.Get<MoneyControl>("UIController").TotalMoney);
		Assert.Equal(1, PlayerPrefs.GetInt("ResetFloor"));
		Assert.Equal(1, Time.timeScale);
	}
}
