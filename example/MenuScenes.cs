// The menu scenes as the editor holds them: Logo, Main, and Inapp (loaded over Main by GameStart.OpenInApp).
using UnityEngine;

static class MenuScenes
{
	public static void Register()
	{
		Engine.RegisterScene("Logo", BuildLogo);
		Engine.RegisterScene("Main", BuildMain);
		Engine.RegisterScene("Inapp", BuildInapp);
	}

	// The text atlases, in the order Korean, Japanese, English.
	static readonly string[] TextAtlases = { "KoreaText", "JapaneseText", "EnglishText" };

	// Main: the menu buttons, shown.
	static readonly string[] MenuButtons = { "StartButton", "RankingButton", "SoundButton", "ExitButton", "GoogleButton", "HomePageButton" };
	// Main: the switches under SoundSet, tagged SoundSetting.
	static readonly string[] SoundSwitches = { "MusicOn", "MusicOff", "SoundEffectOn", "SoundEffectOff" };
	// Main: the buttons under RankingSet.
	static readonly string[] RankingButtons = { "LeaderBoardButton", "AchievementButton" };
	// Main: the messages, hidden until a code is checked.
	static readonly string[] Messages = { "OkMessage", "FailMessage", "PrincessMessage" };
	// Main: CodeSet's sprites (child 1, the code text, follows the language); InputLabel comes after them.
	static readonly string[] CodeSprites = { "CodeBG", "CodeText" };
	// Main: the opening music, and the effects that the Main and Inapp scripts play.
	const string OpeningMusic = "S_Openning";
	static readonly string[] MenuEffects = { "normalbutton", "error", "bingo_coin" };
	// Main: the princess cards (sprites under Card/), one child each in PrincessSet after its background.
	static readonly string[] CardNames = { "01_card", "02_card", "03_card", "04_card", "05_card", "06_card", "07_card" };
	// Main: what UIGrid holds.
	static readonly string[] GridItems = { "GridItem1", "GridItem2", "GridItem3" };
	// Main: the objects animated by the ending (EndingAnimation has the game's AttackEffect as well).
	static readonly string[] Animated = { "Camera", "CardAnimation" };

	// Inapp: the store's buttons.
	static readonly string[] StoreButtons = { "NoAdsButton", "Gold5000000Button", "Gold11000000Button", "TapjoyButton", "BackButton" };

	static void BuildLogo()
	{
		Kit.Add<LogoControl>("LogoControl");
	}

	static void BuildMain()
	{
		GameObject ui = Kit.Obj("UI Root");
		UIAtlas[] atlases = Atlases(null);

		for (int i = 0; i < MenuButtons.Length; i++) {
			GameObject button = Kit.Widget(MenuButtons[i], ui);
			button.transform.localPosition = new Vector3(0, 1 - 0.4f * i, 0);
		}

		GameObject soundSet = Panel("SoundSet", ui);
		foreach (string name in SoundSwitches) Kit.Widget(name, soundSet, tag: "SoundSetting");

		GameObject rankingSet = Panel("RankingSet", ui);
		foreach (string name in RankingButtons) Kit.Widget(name, rankingSet);

		GameObject codeSet = Panel("CodeSet", ui);
		foreach (string name in CodeSprites) Kit.Add<UISprite>(name, codeSet).spriteName = name;
		Kit.Label("InputLabel", codeSet);

		GameObject loadingPage = Panel("LoadingPage", ui);
		Kit.Add<UISprite>("LoadingImage", loadingPage).spriteName = "LoadingImage";

		foreach (string name in Messages) Kit.Widget(name, ui, shown: false);

		GameObject princessSet = Kit.Obj("PrincessSet", ui);
		Kit.Add<UISprite>("PrincessBG", princessSet).spriteName = "PrincessBG";
		foreach (string card in CardNames) Kit.Add<UISprite>(card, princessSet).spriteName = card;
		for (int i = 0; i < princessSet.transform.childCount; i++) princessSet.transform.GetChild(i).gameObject.SetActive(false);

		GameObject grid = Kit.Obj("UIGrid", ui);
		foreach (string name in GridItems) Kit.Widget(name, grid);

		var start = Kit.Add<GameStart>("GameStart");
		start.LoadingPage = loadingPage;
		start.SoundSet = soundSet;
		start.RankingSet = rankingSet;
		start.CodeSet = codeSet;
		start.KoreaText = atlases[0];
		start.JapaneseText = atlases[1];
		start.EnglishText = atlases[2];

		var sound = Kit.Add<SoundControl>("SoundManager");
		sound.MusicName = OpeningMusic;
		Kit.Sound(sound.gameObject, OpeningMusic, enabled: false, playOnAwake: true);
		foreach (string clip in MenuEffects) Kit.Sound(sound.gameObject, clip);

		Kit.Add<GameFeat>("GameFeat");
		Kit.Add<AdStoreStart>("AdStore");
		Kit.Add<PrincessControl>("PrincessController").CardNames = (string[])CardNames.Clone();

		var ending = Kit.Add<AttackEffect>("EndingAnimation");
		ending.animator = ending.gameObject.AddComponent<Animator>();
		foreach (string name in Animated) Kit.Add<Animator>(name);
		Kit.Add<SpriteRenderer>("CardResult").enabled = false;
	}

	static void BuildInapp()
	{
		// What ComeBackGame takes away: the store's NGUI root, its controller and its loading page.
		GameObject ui = Kit.Obj("InAppUI");
		Kit.Add<UISprite>("InAppBG", ui).spriteName = "InAppBG";
		for (int i = 0; i < StoreButtons.Length; i++) {
			GameObject button = Kit.Widget(StoreButtons[i], ui);
			button.transform.localPosition = new Vector3(-1 + 0.5f * i, -1, 0);
		}
		GameObject loadingPage = Panel("InAppLoadingPage", null);
		Kit.Add<UISprite>("InAppLoadingImage", loadingPage).spriteName = "LoadingImage";

		var control = Kit.Add<InAppControl>("InAppControl");
		UIAtlas[] atlases = Atlases(control.gameObject);
		control.KoreaText = atlases[0];
		control.JapaneseText = atlases[1];
		control.EnglishText = atlases[2];
		control.NGUI = ui;
		control.InappControl = control.gameObject;
		control.loadingPage = loadingPage;

		// The billing and offer-wall objects go with the store's controller.
		Kit.Add<UnibillControl>("Unibill", control.gameObject).InAppController = control.gameObject;
		Kit.Add<TapjoyPlugin>("TapjoyPlugin", control.gameObject);
	}

	// Plain objects holding the text atlases, named after them.
	static UIAtlas[] Atlases(GameObject parent)
	{
		var atlases = new UIAtlas[TextAtlases.Length];
		for (int i = 0; i < TextAtlases.Length; i++) atlases[i] = Kit.Add<UIAtlas>(TextAtlases[i], parent);
		return atlases;
	}

	// A panel that a button opens: inactive until then.
	static GameObject Panel(string name, GameObject parent)
	{
		GameObject panel = Kit.Obj(name, parent);
		panel.SetActive(false);
		return panel;
	}
}
