// The play scenes as the editor holds them: Stage (the tower) and GameOverScene, with the prefabs they make:
// the heroes H_1..H_7, every monster MonsterOrder names (Monster/M_<grade><number>) and the gold effect.
using UnityEngine;

static class StageScenes
{
	public static void Register()
	{
		GameObject[] heroes = new GameObject[HeroStats.GetLength(0)];
		for (int i = 0; i < heroes.Length; i++) heroes[i] = Hero(i + 1);
		foreach (string code in MonsterCodes.Split(' ')) Engine.RegisterPrefab("Monster/M_" + code, Monster(code));
		GameObject gold = GoldEffect();
		Engine.RegisterScene("Stage", () => Stage(heroes, gold));
		Engine.RegisterScene("GameOverScene", GameOverScene);
	}

	// ---- world units: the fight floor's height, its two ends, and the gap to the floor below ----
	const float FightY = 0.12f, Left = -1.6f, Right = 1.6f, FloorGap = 0.6f;
	// NGUI's local units between two floor labels (what FloorMovingUp and FloorMovingDown shift them by).
	const float LabelGap = 215f;
	// Heroes and monsters: a box 0.1 wide, so fighters stop 0.15 apart (rays 0.1 long from the center).
	static readonly Vector3 BodySize = new Vector3(0.1f, 0.2f, 0.1f);

	// ---- heroes: MoneyControl's seven-entry arrays, a row each ----
	// attack, attack added per upgrade, health, health added per upgrade, price to buy, first upgrade price, price added per upgrade
	static readonly int[,] HeroStats = {
		{ 10, 2, 100, 10, 0, 100, 50 },
		{ 14, 3, 140, 14, 1000, 150, 60 },
		{ 12, 2, 90, 9, 2000, 150, 60 },
		{ 16, 3, 120, 12, 3000, 200, 70 },
		{ 12, 2, 180, 18, 5000, 200, 70 },
		{ 18, 4, 80, 8, 8000, 250, 80 },
		{ 22, 5, 70, 7, 12000, 300, 100 },
	};
	const float HeroSpeed = 0.5f;
	// The passives, hero by hero: miss %, critical multiplier, gold multiplier, special multiplier, critical %,
	// monster health and attack cut (per mille). Without the hero in play, then with it (before any upgrade).
	static readonly float[] PassiveDefault = { 10, 1.5f, 1, 1, 5, 0, 0 };
	static readonly float[] PassiveFirst = { 8, 2.1f, 1.1f, 1.1f, 10, 50, 50 };
	// A fighter's HP bar and its back, children of its child 0.
	static readonly string[] BarParts = { "HP", "HPBack" };

	// ---- monsters: every one MonsterOrder names, by grade letter and number ----
	const string MonsterCodes = "E01 E02 E03 E04 E05 D01 D02 D03 D04 D05 D06 D07 C02 C03 C04 C05 C06 C07 C08 C09 "
		+ "B01 B02 B03 B04 B05 B06 B07 B08 A01 A02 A03 A04 A05 A06 A07 S01 S02 S03 S04 S06";
	// Grades from weakest to strongest (also the death sounds, Death_<grade>); health, attack and gold of number 01,
	// each further number a tenth more. E and D monsters are held by first-level heroes (floors 1-5 are won, floor 6's
	// D03 swarm wears the lives down); from C05 on a monster kills a first-level hero faster than the next one comes
	// (one each 0.5 s), so it pushes through to the far side and the floor is lost until the heroes are upgraded.
	const string Grades = "EDCBAS";
	static readonly int[,] GradeStats = { { 20, 4, 10 }, { 50, 14, 25 }, { 180, 45, 80 }, { 600, 120, 250 }, { 2000, 300, 800 }, { 6000, 800, 3000 } };
	const float MonsterSpeed = 0.4f;
	const int MonsterMiss = 50;
	// Child 0 of a monster: HP bar, back, then the effects PlayerMove and MonsterMove address (2 miss, 3 hit, 4 critical).
	static readonly string[] MonsterEffects = { "MissEffect", "HitEffect", "CriEffect" };

	// ---- Stage's objects by kind ----
	// Effects in the world: AttackEffect with its Animator and a SpriteRenderer; the plain ones tagged AllEffect.
	static readonly string[] Effects = { "PlayerAttackEffect", "PlayerMotionEffect", "PlayerHitEffect", "PlayerCriEffect", "PlayerMissEffect", "MonsterAttackEffect" };
	static readonly string[] SpecialEffects = { "PlayerSpecialEffect", "PlayerSpecialEffect2", "PlayerSpecialEffect3", "PlayerSpecialEffect4", "PlayerSpecialEffect5" };
	// Floating EZ GUI labels; the damage labels rise on a Rigidbody and take AttackEffect's label messages.
	static readonly string[] HPLabels = { "HPLabel", "MonsterHPLabel" };
	const int DamageLabels = 11; // MonsterDamageLabel0..10, besides MonsterDamageLabel
	static readonly string[] Animated = { "LightAnimation", "CardAnimation" };
	static readonly string[] Music = { "S_Stage", "S_Ending" };
	static readonly string[] Sounds = { "normalbutton", "error", "ShopEnter", "HeroIndex", "HeroUpgrade", "HeroBuy", "HeroDie",
		"CoinUp", "FloorUP", "FloorDown", "bingo_coin", "changecostum", "SwordAttack", "AxeAttack", "HandAttack", "BowAttack", "MagicAttack" };
	static readonly string[] TextAtlases = { "KoreaText", "JapaneseText", "EnglishText" };
	static readonly string[] CardNames = { "01_card", "02_card", "03_card", "04_card", "05_card", "06_card", "07_card" };

	// Panel: labels, buttons (UIButton and TweenScale) and the sprites shown and hidden by name.
	static readonly string[] HudLabels = { "Money", "KillNumber", "NowLifeCapacity" };
	static readonly string[] HudButtons = { "AttackButton", "SpecialButton", "ShopEnter" };
	static readonly string[] HudSprites = { "U_BT_03on", "U_BT_04on", "UI_main_shop" };
	static readonly string[] HiddenSprites = { "BG_Black2", "BG_Black3", "Background_Black", "BookBG", "PlayerSelectRed", "PlayerSelectBG", "ArrangePlus0", "ArrangePlus1" };
	// Hidden widgets a tap reaches, with the sprite each first shows.
	static readonly string[] HiddenWidgets = { "TutorialText", "ClearText", "ClearText2", "GameOverMessage" };
	static readonly string[] HiddenWidgetSprites = { "Tutorial_1", "clear26_0", "clear51_0", "GameOverMessage" };
	// Popups: a tag, then the widgets carrying it (hidden until the scripts show the tag).
	static readonly string[][] PanelPopups = {
		new[] { "Quit", "QuitBG", "QuitOk", "QuitCancel" },
		new[] { "RegamePopUp", "RegamePopUp", "RegameOk", "RegameCancel" },
		new[] { "1FLackGoldPopUp", "1FLackGoldPopUp", "1FLackGoldCancel" },
		new[] { "InApp", "InAppBG", "InAppLeft", "InAppCenter", "InAppRight", "InAppTapjoy", "InAppClose" },
		new[] { "CancelArray", "SelectOff" },
	};
	static readonly string[][] ShopPopups = {
		new[] { "HeroPopUp", "HeroPopUp", "BuyOK", "BuyCancel" },
		new[] { "HeroLackGoldPopUp", "HeroLackGoldPopUp", "HeroLackGoldCancel" },
		new[] { "LackGoldPopUp", "LackGoldPopUp", "LackGoldCancel" },
		new[] { "UpgradePopUp", "UpgradePopUp" },
	};
	static readonly string[] InAppLabels = { "InAppPriceLeft", "InAppPriceCenter", "InAppPriceRight" };
	const int BookPages = 3;
	// LevelUpPopUp's 13 children: 1..8 the texts, 11 and 12 the hero before and after.
	static readonly string[] LevelUpParts = { "LevelUpImage", "LevelUpText1", "LevelUpText2", "LevelUpText3", "LevelUpText4",
		"LevelUpText5", "LevelUpText6", "LevelUpText7", "LevelUpText8", "LevelUpArrow", "LevelUpClose", "LevelUpBefore", "LevelUpAfter" };
	static readonly string[] LevelUpTexts = { null, "Range", "", "Damage", "", "Range", "", "Damage", "", null, null, null, null };
	// The empty placement slot (ArrangeSpriteName[7]): RefreshShop reads character 10 of a slot's sprite as a hero number.
	const string EmptySlot = "UI_main_H0000";

	// Shop: widgets tagged ShopPlayer (shown on entering), labels tagged ShopLabel, per-hero labels by name.
	static readonly string[] ShopWidgets = { "ShopImage", "PassiveImage", "AttackUpgrade", "HPUpgrade", "PassiveUpgrade", "LeaveShop" };
	static readonly string[] ShopLabels = { "BeforeAttack", "AfterAttack", "PriceAttack", "BeforeHP", "AfterHP", "PriceHP", "BeforePassive", "AfterPassive", "PricePassive" };
	static readonly string[] HeroLabels = { "PriceHero", "LvHero", "NowLevelHero", "SlushHero", "NowExHero", "GoalExHero" };

	static void Stage(GameObject[] heroes, GameObject gold)
	{
		// The tower in world units: floor ends (hero pools), and the triggers a winning monster enters.
		// The triggers stand beside the fighters' line (z 0.01..1.01), so that no ray along it meets them.
		GameObject left = Kit.Obj("PlayerLeft", x: Left, y: FightY);
		GameObject right = Kit.Obj("PlayerRight", x: Right, y: FightY);
		GameObject leftDown = Kit.Obj("PlayerLeftDown", x: Left, y: FightY - FloorGap);
		GameObject rightDown = Kit.Obj("PlayerRightDown", x: Right, y: FightY - FloorGap);
		Trigger("PlayerLeftClear", Left + 0.425f);
		Trigger("PlayerRightClear", Right - 0.425f);
		GameObject disabled = Kit.Obj("DisableObj");
		Kit.Obj("GoldTarget", x: Left + 0.2f, y: 1.0f);
		for (int i = 0; i < 7; i++) {
			var background = Kit.Add<SpriteRenderer>("BackGroundFloor" + i);
			background.transform.localPosition = new Vector3(0, (i - 3) * FloorGap, 1);
			Body(background.gameObject, false);
		}

		foreach (string name in Effects) Effect(name, null, "AllEffect");
		foreach (string name in SpecialEffects) Effect(name, null, "SpecialEffect");
		GameObject missObj = Kit.Obj("MonsterMissObj");
		Effect("MonsterMissEffect", missObj, "AllEffect");
		foreach (string name in HPLabels) FloatingLabel(name);
		DamageLabel("MonsterDamageLabel");
		for (int i = 0; i < DamageLabels; i++) DamageLabel("MonsterDamageLabel" + i);
		var talk = new SpriteRenderer[4];
		for (int i = 0; i < talk.Length; i++) (talk[i] = Kit.Add<SpriteRenderer>("TalkImage" + (i + 1))).enabled = false;

		var ending = Effect("EndingAnimation", null, null);
		foreach (string name in Animated) Kit.Add<Animator>(name);
		Kit.Add<SpriteRenderer>("CardResult").enabled = false;

		// The NGUI root: far off the fighters' line, so its colliders never meet a ray.
		GameObject ui = Kit.Obj("UI Root (2D)", z: 20000);
		GameObject panel = Kit.Add<UIPanel>("Panel", ui).gameObject;
		foreach (string name in HudLabels) Kit.Label(name, panel, "0");
		for (int i = 0; i < HudButtons.Length; i++) {
			GameObject button = Kit.Widget(HudButtons[i], panel, sprite: HudSprites[i]);
			button.AddComponent<UIButton>().normalSprite = HudSprites[i];
			button.AddComponent<TweenScale>();
		}
		foreach (string name in HiddenSprites) Hidden(name, panel);
		for (int i = 0; i < HiddenWidgets.Length; i++) Kit.Widget(HiddenWidgets[i], panel, shown: false, sprite: HiddenWidgetSprites[i]);
		HiddenLabel("ClearMoney", panel, null, "");
		foreach (string[] popup in PanelPopups) Popup(popup, panel);
		foreach (string name in InAppLabels) HiddenLabel(name, panel, "InAppLabel", "");

		var place = new GameObject[7];
		var passive = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			place[i] = Button("PlayerPlace" + (i + 1), panel, true, "PlaceArray", i == 0 ? "UI_main_H0102_1" : EmptySlot);
			Button("PlayerSelect" + (i + 1), panel, false, "SelectArray", EmptySlot);
			Hidden("HelpSelect" + (i + 1), panel);
			passive[i] = Hidden("PassiveIcon" + (i + 1), panel);
		}
		var pages = new GameObject[BookPages];
		for (int i = 0; i < BookPages; i++) (pages[i] = Kit.Add<UISprite>("ArrangeBook" + (i + 1), panel).gameObject).SetActive(false);
		GameObject bookClose = Kit.Widget("CloseArrangeBook", panel);
		bookClose.SetActive(false);
		GameObject help = Button("HelpText", panel, true, null, "Dondonhelp");
		help.SetActive(false);
		GameObject levelUp = Kit.Obj("LevelUpPopUp", panel);
		for (int i = 0; i < LevelUpParts.Length; i++) {
			if (LevelUpTexts[i] != null) Kit.Label(LevelUpParts[i], levelUp, LevelUpTexts[i]);
			else Kit.Widget(LevelUpParts[i], levelUp);
		}
		levelUp.SetActive(false);

		GameObject shop = Kit.Add<UIPanel>("Shop", ui).gameObject;
		foreach (string name in ShopWidgets) Kit.Widget(name, shop, shown: false, tag: "ShopPlayer");
		var settings = new GameObject[7];
		for (int i = 0; i < 7; i++) settings[i] = Button("Player_" + (i + 1) + "_Setting", shop, false, "ShopPlayer", "UI_shop_H0" + (i + 1) + (i == 0 ? "02" : "01"));
		foreach (string name in ShopLabels) HiddenLabel(name, shop, "ShopLabel", "");
		Hidden("PlayerSettingRed", shop);
		for (int i = 0; i < 7; i++) {
			string[] texts = { HeroStats[i, 4].ToString("#,##0") + " G", "Lv", "1", "/", "0", "50" };
			for (int k = 0; k < HeroLabels.Length; k++) HiddenLabel(HeroLabels[k] + i, shop, null, texts[k]);
		}
		foreach (string[] popup in ShopPopups) Popup(popup, shop);

		GameObject floorPanel = Kit.Add<UIPanel>("FloorPanel", ui).gameObject;
		for (int i = 0; i < 7; i++) {
			GameObject floor = Kit.Obj("Floor" + i, floorPanel, y: (i - 3) * LabelGap);
			Body(floor, false);
			Kit.Label("Floor" + i + "Label", floor);
		}

		// GM: the game's rules, every script on one object (PlayerControl first: the others read what its Start sets).
		GameObject gm = Kit.Obj("GM");
		var player = gm.AddComponent<PlayerControl>();
		var monster = gm.AddComponent<MonsterControl>();
		gm.AddComponent<MonsterOrder>();
		var level = gm.AddComponent<LevelUpControl>();
		var arrange = gm.AddComponent<ArrangePlus>();
		var text = gm.AddComponent<TextMove>();
		gm.AddComponent<LabelMove>();
		gm.AddComponent<MonsterLabelMove>();

		player.PlayerPrefabList = (GameObject[])heroes.Clone();
		player.ArrangeSpriteName = new string[8];
		for (int i = 0; i < 7; i++) player.ArrangeSpriteName[i] = "UI_main_H0" + (i + 1) + "02";
		player.ArrangeSpriteName[7] = EmptySlot;
		player.PlayerLeftPool = left.transform;
		player.PlayerRightPool = right.transform;
		player.PlayerLeftDownPool = leftDown.transform;
		player.PlayerRightDownPool = rightDown.transform;
		player.PlayerSpace = 0.2f;
		player.PlayerPlaceMenuSprite = place;
		player.PassiveIcon = passive;
		player.PassiveDefaultData = (float[])PassiveDefault.Clone();
		player.PassiveUpgardeData = (float[])PassiveFirst.Clone();
		player.GoldEffect = gold;
		player.DisableObj = disabled;
		player.EndingAnimation = ending.gameObject;
		player.UnitFloor = 10;
		player.FirstLifeCapacity = player.FirstProduceCapacity = 100;
		player.PlusLifeCapacity = player.PlusProduceCapacity = 100;

		monster.MonsterRightPool = right.transform;
		monster.MonsterLeftPool = left.transform;
		monster.MonsterSpace = 0.25f;
		monster.MonsterRegen1_5 = 2.5f;
		monster.MonsterRegen6_10 = 2.5f;
		monster.MonsterRegen11_15 = 2.0f;
		monster.MonsterRegen16_20 = 1.6f;
		monster.MonsterRegen21_25 = 1.3f;
		monster.HpUpRatio = monster.DamageUpRatio = monster.DropMoneyRatio = 1.5f;
		monster.HpUpPlus = monster.DamageUpPlus = monster.DropMoneyPlus = 0.5f;

		level.LevelUpPopUp = levelUp;
		for (int i = 0; i < 7; i++) level.IndexLevelPoint[i] = 1;
		arrange.BookPage = pages;
		arrange.Close = bookClose;
		for (int i = 0; i < talk.Length; i++) Set(text, "TalkImage" + (i + 1), talk[i].gameObject);
		var atlases = new UIAtlas[TextAtlases.Length];
		for (int i = 0; i < atlases.Length; i++) atlases[i] = Kit.Add<UIAtlas>(TextAtlases[i], gm);
		text.KoreaText = atlases[0];
		text.JapaneseText = atlases[1];
		text.EnglishText = atlases[2];

		// UIController: gold, the shop's upgrades and the hero purchases.
		var money = Kit.Add<MoneyControl>("UIController");
		money.PlayerSetList = (GameObject[])heroes.Clone();
		money.PassiveMoney = 1;
		money.MonsterAttackEffect = GameObject.Find("MonsterAttackEffect");
		money.MonsterMissEffect = missObj;
		money.AttackUpgradeFirst = Column(0, 1);
		money.AttackUpgradeRatio = Column(1, 1);
		money.HPUpgradeFirst = Column(2, 1);
		money.HPUpgradeRatio = Column(3, 1);
		money.AttackUpgradeFirstMoney = Column(5, 1);
		money.AttackUpgradeRatioMoney = Column(6, 1);
		money.HPUpgradeFirstMoney = Column(5, 1);
		money.HPUpgradeRatioMoney = Column(6, 1);
		money.PassiveUpgradeFirstMoney = Column(5, 3);
		money.PassiveUpgradeRatioMoney = Column(6, 2);
		money.AttackUpgradePlusRatio = Same(1);
		money.HPUpgradePlusRatio = Same(5);
		money.AttackUpgradeCount = new int[7];
		money.AttackUpgradePlusFirst = new int[7];
		money.HPUpgradeCount = new int[7];
		money.HPUpgradePlusFirst = new int[7];
		money.PassiveUpgradeCount = new int[7];
		for (int i = 0; i < 7; i++) {
			Set(money, "PlayerPrice_" + (i + 1), HeroStats[i, 4]);
			Set(money, "PlayerSettingSprite_" + (i + 1), settings[i]);
		}

		var touch = Kit.Add<TouchCon>("TouchController");
		touch.LevelUpBG = levelUp;
		touch.MonsterMissObj = missObj;
		touch.HelpText = help;
		touch.ClearMoney = 100000;
		touch.ClearMoneyPlus = 50000;

		var sound = Kit.Add<SoundControl>("SoundManager");
		sound.MusicName = Music[0];
		foreach (string clip in Music) Kit.Sound(sound.gameObject, clip);
		foreach (string clip in Sounds) Kit.Sound(sound.gameObject, clip);
		for (int i = 1; i <= 7; i++) Kit.Sound(sound.gameObject, "SpecialH" + i);
		foreach (char grade in Grades) Kit.Sound(sound.gameObject, "Death_" + grade);

		Kit.Add<UnibillControl>("Unibill").InAppController = money.gameObject;
		Kit.Add<TapjoyPlugin>("TapjoyPlugin");
		Kit.Add<PrincessControl>("PrincessController").CardNames = (string[])CardNames.Clone();
	}

	// GameOverScene: the controller that shows the interstitial and goes back to Stage.
	static void GameOverScene()
	{
		Kit.Add<GameOverControl>("GameOverController");
	}

	// ---- prefabs ----

	static GameObject Hero(int n)
	{
		GameObject hero = Kit.Obj("H_" + n, tag: "PlayerTag");
		var move = hero.AddComponent<PlayerMove>();
		move.TestWalkSpeed = HeroSpeed;
		move.PlayerMiss = PassiveDefault[0];
		move.PlayerCriDamage = PassiveDefault[1];
		move.PlayerSpecialDamage = PassiveDefault[3];
		move.PlayerCriPro = PassiveDefault[4];
		move.NomalAttackRandomRange = move.ComboAttackRandomRange = move.SkillAttackRandomRange = 0.1f;
		move.pushHeight = 1;
		move.pushForce = 0.5f;
		Fighter(hero);
		return Engine.MakePrefab(hero);
	}

	static GameObject Monster(string code)
	{
		int grade = Grades.IndexOf(code[0]);
		float more = 1 + 0.1f * (int.Parse(code.Substring(1)) - 1);
		GameObject monster = Kit.Obj("M_" + code, tag: "MonsterTag");
		var move = monster.AddComponent<MonsterMove>();
		move.MonsterPullHp = (int)(GradeStats[grade, 0] * more);
		move.MonsterDamage = (int)(GradeStats[grade, 1] * more);
		move.DropMoney = (int)(GradeStats[grade, 2] * more);
		move.TestWalkSpeed = MonsterSpeed;
		move.MonsterMiss = MonsterMiss;
		move.pushHeight = 1;
		move.pushForce = 0.5f;
		GameObject bar = Fighter(monster);
		foreach (string name in MonsterEffects) Effect(name, bar, null);
		return monster;
	}

	// What a dying monster drops: flies to GoldTarget; child 0 plays the coin.
	static GameObject GoldEffect()
	{
		GameObject gold = Kit.Obj("GoldEffect", tag: "GoldEffectSet");
		Body(gold, false);
		Effect("GoldCoin", gold, null).GetComponent<SpriteRenderer>().sortingOrder = 10;
		return Engine.MakePrefab(gold);
	}

	// ---- building blocks ----

	// What heroes and monsters share: Animator, body and box, and child 0 holding the HP bar and its back (hidden).
	static GameObject Fighter(GameObject fighter)
	{
		fighter.AddComponent<Animator>();
		Body(fighter, true);
		GameObject bar = Kit.Obj("HPBar", fighter, y: 0.15f);
		foreach (string part in BarParts) Kit.Add<SpriteRenderer>(part, bar).enabled = false;
		return bar;
	}

	// A Rigidbody that only its velocity moves (gravity comes on when a fighter dies), and a fighter's box.
	static void Body(GameObject go, bool box)
	{
		go.AddComponent<Rigidbody>().useGravity = false;
		if (box) go.AddComponent<BoxCollider>().size = BodySize;
	}

	// A tall trigger at a floor end, beside the fighters' line.
	static void Trigger(string name, float x)
	{
		GameObject go = Kit.Obj(name, x: x);
		Body(go, false);
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = new Vector3(0, 0, 0.51f);
		box.size = new Vector3(0.15f, 100, 1);
	}

	// An animated sprite effect: AttackEffect driving its Animator.
	static AttackEffect Effect(string name, GameObject parent, string tag)
	{
		GameObject go = Kit.Obj(name, parent, tag);
		go.AddComponent<SpriteRenderer>();
		var effect = go.AddComponent<AttackEffect>();
		effect.animator = go.AddComponent<Animator>();
		return effect;
	}

	// An EZ GUI label over the fighters, hidden until the scripts place it.
	static GameObject FloatingLabel(string name)
	{
		GameObject go = Kit.Add<SpriteText>(name).gameObject;
		go.AddComponent<Renderer>().enabled = false;
		return go;
	}

	// A damage label: rises on its Rigidbody, moved by AttackEffect's label coroutines.
	static void DamageLabel(string name)
	{
		GameObject go = FloatingLabel(name);
		Body(go, false);
		go.AddComponent<AttackEffect>();
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		var sprite = Kit.Add<UISprite>(name, parent);
		sprite.spriteName = name;
		sprite.enabled = false;
		return sprite.gameObject;
	}

	// A widget with a UIButton showing the same sprite.
	static GameObject Button(string name, GameObject parent, bool shown, string tag, string sprite)
	{
		GameObject go = Kit.Widget(name, parent, shown, tag, sprite);
		var button = go.AddComponent<UIButton>();
		button.normalSprite = button.pressedSprite = sprite;
		return go;
	}

	// A tag and the hidden widgets that carry it.
	static void Popup(string[] popup, GameObject parent)
	{
		for (int i = 1; i < popup.Length; i++) Kit.Widget(popup[i], parent, shown: false, tag: popup[0]);
	}

	static void HiddenLabel(string name, GameObject parent, string tag, string text)
	{
		UILabel label = Kit.Label(name, parent, text);
		label.enabled = false;
		if (tag != null) label.gameObject.tag = tag;
	}

	// A column of HeroStats, hero by hero, times a factor.
	static int[] Column(int column, int factor)
	{
		var values = new int[HeroStats.GetLength(0)];
		for (int i = 0; i < values.Length; i++) values[i] = HeroStats[i, column] * factor;
		return values;
	}

	static int[] Same(int value)
	{
		var values = new int[HeroStats.GetLength(0)];
		for (int i = 0; i < values.Length; i++) values[i] = value;
		return values;
	}

	// Numbered inspector fields (TalkImage1..4, PlayerPrice_1..7, PlayerSettingSprite_1..7).
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}
}
