/*
 * Runs the hero shop's gold economy. It keeps the gold total, shows it on the "Money" label and
 * stores it in PlayerPrefs whenever one of the money helpers changes it. NowSelect picks one of
 * seven heroes, and every upgrade array is read at index NowSelect-1. The PlayerSetting methods
 * move the red highlight, set NowSelect and call ShopView to redraw the prices and the
 * before/after stat previews. Upgrades and purchases take gold through MoneyMinus, push new stats
 * to live hero objects, then message the "GM" object with CheckLevelUp, PassiveCheck or SaveGame.
 * Buying a hero takes two steps: PlayerBuy_N opens a confirmation popup and records HeroBuyNum,
 * and BuyOK later completes that purchase.
 */
using UnityEngine;

public class MoneyControl : MonoBehaviour {
	
	/// <summary>
	/// The selected hero, from 1 to 7. Every per-hero array is indexed with NowSelect-1, so a value
	/// of 0 would index -1 and throw in ShopView and in the upgrade methods. The PlayerSetting
	/// methods set it, and so does HeroLackGoldCancel.
	/// </summary>
	public int NowSelect = 1;
	
	/// <summary>
	/// The current gold. MoneyPlus, MoneyDrop and the in-app rewards add to it only while it is
	/// below 2,000,000,000. MoneyMinus subtracts with no floor. The label code shows "0" for any
	/// value below 1.
	/// </summary>
	public int TotalMoney;
	
	public GameObject TempObject;
	
	public float TempFloat;
	
	/// <summary>
	/// Hero prefabs in NowSelect order. AttackUpgrade and HPUpgrade update a scene object tagged
	/// "PlayerTag" when its name contains the name of the prefab at NowSelect-1.
	/// </summary>
	public GameObject[] PlayerSetList; 
	
	//HeroPrice
	public int PlayerPrice_1;
	/// <summary>
	/// Gold cost of heroes 2 to 7. PlayerBuy_N compares TotalMoney with the cost before it opens
	/// the confirmation popup, and BuyOK deducts the same amount.
	/// </summary>
	public int PlayerPrice_2;
	public int PlayerPrice_3;
	public int PlayerPrice_4;
	public int PlayerPrice_5;
	public int PlayerPrice_6;
	public int PlayerPrice_7;
	
	//PlayerBuy
	//1
	public GameObject PlayerSettingSprite_1;
	/// <summary>
	/// The button and sprite objects for hero 1. Each hero N has the same group. BuyOK swaps
	/// PlayerSettingSprite_N to the bought card, and PlayerExplain_N toggles it between the hero
	/// card and the explanation card.
	/// </summary>
	public GameObject PlayerBuySprite_1;
	public GameObject PlayerDirectSprite_1;
	/// <summary>
	/// Hero 1 starts owned. For this reason PlayerSetting_1 has no buy branch, and the all-heroes
	/// check in ShopView tests only heroes 2 to 7.
	/// </summary>
	public bool StatePlayerBuy_1 = true;
	//2
	public GameObject PlayerSettingSprite_2;
	public GameObject PlayerBuySprite_2;
	public GameObject PlayerDirectSprite_2;
	public bool StatePlayerBuy_2;
	//3
	public GameObject PlayerSettingSprite_3;
	public GameObject PlayerBuySprite_3;
	public GameObject PlayerDirectSprite_3;
	public bool StatePlayerBuy_3;
	//4
	public GameObject PlayerSettingSprite_4;
	public GameObject PlayerBuySprite_4;
	public GameObject PlayerDirectSprite_4;
	public bool StatePlayerBuy_4;
	//5
	public GameObject PlayerSettingSprite_5;
	public GameObject PlayerBuySprite_5;
	public GameObject PlayerDirectSprite_5;
	public bool StatePlayerBuy_5;
	//6
	public GameObject PlayerSettingSprite_6;
	public GameObject PlayerBuySprite_6;
	public GameObject PlayerDirectSprite_6;
	public bool StatePlayerBuy_6;
	//7
	public GameObject PlayerSettingSprite_7;
	public GameObject PlayerBuySprite_7;
	public GameObject PlayerDirectSprite_7;
	public bool StatePlayerBuy_7;
	
	//Passive
	public float PassiveMoney;
	
	/// <summary>
	/// Set by PlayerBuy_N when the confirmation popup opens, and read by BuyOK to pick which hero
	/// to buy. BuyOK does nothing for values outside 2..7 except send SaveGame.
	/// </summary>
	private int HeroBuyNum;
	
	private float testNum;
	
	//LackGold
	private GameObject[] gos; 
	
	//ChoiceEffect
	public UISprite PlayerChoiceSprite;
	
	//Upgrade
	public int[] AttackUpgradeCount;
	/// <summary>
	/// These work together with AttackUpgradeCount, declared above. Current attack = First +
	/// Ratio*Count + PlusFirst, and price = FirstMoney + Count*RatioMoney. Example: First 10, Ratio
	/// 5, Count 2, PlusFirst 3 gives attack 23. With FirstMoney 100 and RatioMoney 50 the next
	/// upgrade costs 100 + 2*50 = 200 gold.
	/// </summary>
	public int[] AttackUpgradeRatio; 
	public int[] AttackUpgradeFirst;
	public int[] AttackUpgradePlusRatio; 
	public int[] AttackUpgradePlusFirst;
	public int[] AttackUpgradeRatioMoney;
	public int[] AttackUpgradeFirstMoney;

	/// <summary>
	/// The HP arrays use the same formulas as the attack arrays, with HPUpgradePlusRatio feeding
	/// HPUpgradePlusFirst on each purchase.
	/// </summary>
	public int[] HPUpgradeCount;
	public int[] HPUpgradeRatio; 
	public int[] HPUpgradeFirst;
	public int[] HPUpgradePlusRatio; 
	public int[] HPUpgradePlusFirst;
	public int[] HPUpgradeRatioMoney;
	public int[] HPUpgradeFirstMoney;

	/// <summary>
	/// For passives, only the price comes from these arrays (FirstMoney + Count*RatioMoney). The
	/// passive stat itself lives in PlayerControl.PassiveUpgardeData on the "GM" object.
	/// </summary>
	public int[] PassiveUpgradeCount;
	public int[] PassiveUpgradeRatioMoney;
	public int[] PassiveUpgradeFirstMoney;

	//GameRun UIMask
	public GameObject Disable;
	
	//AttackEffect
	private float red_Flame;
	public GameObject PlayerAttackEffect;
	
	//MonsterAttackEffect
	public GameObject MonsterAttackEffect;
	
	//MonsterMissEffect
	public GameObject MonsterMissEffect;
	
    
	/// <summary>
	/// Shows the gold total on screen. The value is whatever TotalMoney holds at startup.
	/// </summary>
	void Start () {
		// The "#,##0" format adds group separators for the current culture and shows 0 as "0". For
		// example, 1234567 becomes "1,234,567".
		GameObject.Find("Money").GetComponent<UILabel>().text = TotalMoney.ToString("#,##0");
	}
	
	/// <summary>
	/// Zeroes the gold without touching the label or PlayerPrefs. Both catch up on the next call to
	/// a money helper.
	/// </summary>
	public void nomoney(){
		TotalMoney = 0;
	}
	
	///Upgrade Part///
	
	public void ShopView(){
		// ShopView redraws the Before, After and Price labels for the selected hero. Once the
		// current attack would pass 2,000,000,000 (just under int.MaxValue), both the value and
		// the price read "Max". AttackUpgrade refuses to buy at the same limit.
		if(AttackUpgradeFirst[NowSelect-1]+AttackUpgradeRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1]+AttackUpgradePlusFirst[NowSelect-1]>2000000000){
			GameObject.Find("BeforeAttack").GetComponent<UILabel>().text="Max";
			GameObject.Find("PriceAttack").GetComponent<UILabel>().text="Max";
		}
		else{
			GameObject.Find("BeforeAttack").GetComponent<UILabel>().text=(AttackUpgradeFirst[NowSelect-1]+AttackUpgradeRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1]+AttackUpgradePlusFirst[NowSelect-1]).ToString("#,##0");
			// The price shown here is the same expression AttackUpgrade compares with TotalMoney
			// and deducts. If you change one, change the other so the label matches the charge.
			GameObject.Find("PriceAttack").GetComponent<UILabel>().text=(AttackUpgradeFirstMoney[NowSelect-1]+AttackUpgradeCount[NowSelect-1] * AttackUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
		}
		// The After preview follows AttackUpgrade exactly: PlusFirst gains PlusRatio*Count before
		// Count goes up by one. Example: First 10, Ratio 5, Count 2, PlusFirst 3, PlusRatio 1
		// gives 10 + 5*3 + (3 + 1*2) = 30.
		if(AttackUpgradeFirst[NowSelect-1]+(AttackUpgradeRatio[NowSelect-1]*(AttackUpgradeCount[NowSelect-1]+1))+(AttackUpgradePlusFirst[NowSelect-1]+AttackUpgradePlusRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1])>2000000000){
			GameObject.Find("AfterAttack").GetComponent<UILabel>().text="Max";
		}
		else{
			GameObject.Find("AfterAttack").GetComponent<UILabel>().text=(AttackUpgradeFirst[NowSelect-1]+(AttackUpgradeRatio[NowSelect-1]*(AttackUpgradeCount[NowSelect-1]+1))+(AttackUpgradePlusFirst[NowSelect-1]+AttackUpgradePlusRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1])).ToString("#,##0");
		}
		// The HP Before and Price labels use the same limit and formulas as attack, so HPUpgrade
		// and this display stay in step.
		if(HPUpgradeFirst[NowSelect-1] + HPUpgradeRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1]+HPUpgradePlusFirst[NowSelect-1]>2000000000){
			GameObject.Find("BeforeHP").GetComponent<UILabel>().text="Max";
			GameObject.Find("PriceHP").GetComponent<UILabel>().text="Max";
		}
		else{
			GameObject.Find("BeforeHP").GetComponent<UILabel>().text=(HPUpgradeFirst[NowSelect-1]+HPUpgradeRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1]+HPUpgradePlusFirst[NowSelect-1]).ToString("#,##0");
			GameObject.Find("PriceHP").GetComponent<UILabel>().text=(HPUpgradeFirstMoney[NowSelect-1]+HPUpgradeCount[NowSelect-1] * HPUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
		}
		// The HP After preview follows the order of updates in HPUpgrade, just as the attack
		// preview does.
		if(HPUpgradeFirst[NowSelect-1]+(HPUpgradeRatio[NowSelect-1]*(HPUpgradeCount[NowSelect-1]+1))+(HPUpgradePlusFirst[NowSelect-1]+HPUpgradePlusRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1])>2000000000){
			GameObject.Find("AfterHP").GetComponent<UILabel>().text="Max";
		}
		else{
			GameObject.Find("AfterHP").GetComponent<UILabel>().text=(HPUpgradeFirst[NowSelect-1]+(HPUpgradeRatio[NowSelect-1]*(HPUpgradeCount[NowSelect-1]+1))+(HPUpgradePlusFirst[NowSelect-1]+HPUpgradePlusRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1])).ToString("#,##0");
		}
		
		// Each hero stores its passive in PassiveUpgardeData with its own scale, so each branch
		// has its own display formula, step and cap. The step added for the After label must match
		// the step PassiveUpgrade applies for that hero.
		if(NowSelect==1){
			// Hero 1's value counts down by 2 per upgrade to 0 and is shown as 100 minus the
			// value. Example: 10 shows "90 %" before and "92 %" after. At 0 it shows "100 %" and
			// Max.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] >0){
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text=(100-GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]).ToString()+" %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=(100-(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-2)).ToString()+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="100 %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		else if(NowSelect==2){
			// Hero 2's value is shown as (value-2)*100 and grows by 0.01 per upgrade. Example: 2.5
			// shows "50 %", and the After label shows 2.51 as "51 %". From 2.99 up it reads "100
			// %" and Max.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <2.99){
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-2)*100).ToString("##.##")+" %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+0.01-2)*100).ToString("##.##")+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="100 %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		else if(NowSelect==3){
			// Hero 3's value is shown as (value-1)*100 and grows by 0.02. Example: 2.0 shows "100
			// %" and then "102 %". From 2.99 up it reads "200 %" and Max.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <2.99){
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-1)*100).ToString("##.##")+" %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-1+0.02)*100).ToString("##.##")+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="200 %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		else if(NowSelect==4){
			// Hero 4 uses hero 3's scale, step and cap.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <2.99){
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-1)*100).ToString("##.##")+" %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-1+0.02)*100).ToString("##.##")+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="200 %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		else if(NowSelect==5){
			// Hero 5's value is the percentage itself, growing by 0.5 up to 50. Example: 10 shows
			// "10 %" and then "10.5 %".
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <50f){
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text=(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]).ToString()+" %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+0.5f).ToString()+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="50%";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		else if(NowSelect==6){
			// Hero 6's value is in tenths of a percent, growing by 5 up to 500, which reads "50%".
			// Example: 120 shows "12 %" and then "12.5 %". The values 0 and 0.5 are written as
			// fixed strings instead of being divided.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <500f){
				if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] == 0){
					GameObject.Find("BeforePassive").GetComponent<UILabel>().text="0%";
				}
				else if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] == 0.5f){
					GameObject.Find("BeforePassive").GetComponent<UILabel>().text="0.5%";
				}
				else{
					GameObject.Find("BeforePassive").GetComponent<UILabel>().text=(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]/10f).ToString()+" %";
				}	
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+5)/10f).ToString()+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="50%";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		else if(NowSelect==7){
			// Hero 7 divides by 10 like hero 6, but without the fixed strings for 0 and 0.5. It
			// has the same cap of 500.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <500){
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text=(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]/10).ToString()+" %";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text=((GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+5)/10).ToString()+" %";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text=(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]).ToString("#,##0")+" G";
			}
			else{
				GameObject.Find("BeforePassive").GetComponent<UILabel>().text="50%";
				GameObject.Find("AfterPassive").GetComponent<UILabel>().text="Max";
				GameObject.Find("PricePassive").GetComponent<UILabel>().text="Max";
			}
		}
		

		//all find
		if(StatePlayerBuy_2 && StatePlayerBuy_3 && StatePlayerBuy_4 && StatePlayerBuy_5 && StatePlayerBuy_6 && StatePlayerBuy_7){
			testGPGMenu.postAchievement("sevenOfTheExpeditionCompletedAchievement");
		}
	}
	
	/// <summary>
	/// If the attack is already past the "Max" limit, AttackUpgrade returns before doing anything,
	/// including SaveGame. Otherwise it checks whether the gold covers the price shown in ShopView.
	/// On success it pays, raises the stat, updates live heroes, redraws and notifies GM. On
	/// failure it opens the lack-gold popup.
	/// </summary>
	public void AttackUpgrade(){
		if(AttackUpgradeFirst[NowSelect-1]+AttackUpgradeRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1]+AttackUpgradePlusFirst[NowSelect-1]>2000000000){return;}
		if(TotalMoney>=AttackUpgradeFirstMoney[NowSelect-1]+AttackUpgradeCount[NowSelect-1] * AttackUpgradeRatioMoney[NowSelect-1]){
			MoneyMinus(AttackUpgradeFirstMoney[NowSelect-1]+AttackUpgradeCount[NowSelect-1] * AttackUpgradeRatioMoney[NowSelect-1]);
			// PlusFirst must grow using the old Count, before the increment below, so the new stat
			// equals the After preview. Example: PlusRatio 1 and Count 2 move PlusFirst from 3 to
			// 5, then Count becomes 3, giving attack 10 + 15 + 5 = 30.
			AttackUpgradePlusFirst[NowSelect-1] = AttackUpgradePlusFirst[NowSelect-1] + AttackUpgradePlusRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1];
			AttackUpgradeCount[NowSelect-1]++;
			// Pushes the new damage to every live instance of this hero. The match is a substring
			// test, so any tagged object whose name extends the prefab name is updated as well.
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach (GameObject gameObj in gos) {
				if(gameObj.name.Contains(PlayerSetList[NowSelect-1].name)){
					gameObj.GetComponent<PlayerMove>().PlayerDamage = AttackUpgradeFirst[NowSelect-1] + AttackUpgradeRatio[NowSelect-1]*AttackUpgradeCount[NowSelect-1]+AttackUpgradePlusFirst[NowSelect-1];
				}
			}
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
			// Only the branch equal to NowSelect runs. It re-selects the same hero so ShopView
			// redraws the new numbers, and PlayerSetting_N sends its own SaveGame.
			if(NowSelect==1){
				PlayerSetting_1();
			}
			else if(NowSelect==2){
				PlayerSetting_2();
			}
			else if(NowSelect==3){
				PlayerSetting_3();
			}
			else if(NowSelect==4){
				PlayerSetting_4();
			}
			else if(NowSelect==5){
				PlayerSetting_5();
			}
			else if(NowSelect==6){
				PlayerSetting_6();
			}
			else if(NowSelect==7){
				PlayerSetting_7();
			}
			// CheckLevelUp goes to GM only after the stats and labels are updated, with the hero
			// number as its argument.
			GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
		}
		else{
			// When gold is short, this plays the error sound and turns on the collider and sprite
			// of each object tagged "LackGoldPopUp". LackGoldCancel hides them again.
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
		// Sent after both outcomes. After a successful upgrade this is a second save, because
		// PlayerSetting_N already sent one.
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// HPUpgrade mirrors AttackUpgrade for the HP arrays. It uses the same "Max" early return, the
	/// same price check and the same ordering of PlusFirst before Count.
	/// </summary>
	public void HPUpgrade(){
		if(HPUpgradeFirst[NowSelect-1]+HPUpgradeRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1]+HPUpgradePlusFirst[NowSelect-1]>2000000000){return;}
		if(TotalMoney>=HPUpgradeFirstMoney[NowSelect-1]+HPUpgradeCount[NowSelect-1] * HPUpgradeRatioMoney[NowSelect-1]){
			MoneyMinus(HPUpgradeFirstMoney[NowSelect-1]+HPUpgradeCount[NowSelect-1] * HPUpgradeRatioMoney[NowSelect-1]);
			// As in AttackUpgrade, PlusFirst grows from the old Count before the increment, so the
			// result matches the HP After preview in ShopView.
			HPUpgradePlusFirst[NowSelect-1] = HPUpgradePlusFirst[NowSelect-1] + HPUpgradePlusRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1];
			HPUpgradeCount[NowSelect-1]++;
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach (GameObject gameObj in gos) {
				if(gameObj.name.Contains(PlayerSetList[NowSelect-1].name)){
					// Both PlayerPullHp and PlayerHp on every matching live instance are set to
					// the new total.
					gameObj.GetComponent<PlayerMove>().PlayerPullHp = HPUpgradeFirst[NowSelect-1] + HPUpgradeRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1]+HPUpgradePlusFirst[NowSelect-1];
					gameObj.GetComponent<PlayerMove>().PlayerHp = HPUpgradeFirst[NowSelect-1] + HPUpgradeRatio[NowSelect-1]*HPUpgradeCount[NowSelect-1]+HPUpgradePlusFirst[NowSelect-1];
				}
			}
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
			if(NowSelect==1){
				PlayerSetting_1();
			}
			else if(NowSelect==2){
				PlayerSetting_2();
			}
			else if(NowSelect==3){
				PlayerSetting_3();
			}
			else if(NowSelect==4){
				PlayerSetting_4();
			}
			else if(NowSelect==5){
				PlayerSetting_5();
			}
			else if(NowSelect==6){
				PlayerSetting_6();
			}
			else if(NowSelect==7){
				PlayerSetting_7();
			}
			GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
		}
		else{
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			
			gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// PassiveUpgrade picks a branch per hero. Each branch gates on that hero's cap, checks the
	/// gold against FirstMoney + Count*RatioMoney, pays, steps the GM value and may post an
	/// achievement. It then redraws and sends PassiveCheck and CheckLevelUp to GM. At the cap
	/// nothing happens except the final SaveGame.
	/// </summary>
	public void PassiveUpgrade(){
		if(NowSelect==1){
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] >0){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					// Hero 1 counts down by 2. The > 0 gate above and the exact == 0 achievement
					// test both depend on the value landing on 0 after the subtraction.
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]-2;
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] == 0){
						testGPGMenu.postAchievement("warriorAbilityMAXAchievement");
					}
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					// Only the NowSelect == 1 branch can match here. The chain re-selects the
					// current hero to redraw its labels and save.
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					// PassiveCheck is sent before CheckLevelUp. The new PassiveUpgardeData value
					// is already written to GM's PlayerControl when both messages run.
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		else if(NowSelect==2){
			// Hero 2 can buy while the value is under 2.99. The next step of 0.01 then reaches the
			// cap that ShopView shows as "100 %".
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <2.99){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					// Repeated float additions of 0.01f are not exact, so the achievement test
					// uses > 2.99f instead of equality with a round number.
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] + 0.01f;
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] > 2.99f){
						testGPGMenu.postAchievement("barbarianAbilityMAXAchievement");
					}
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		else if(NowSelect==3){
			// Hero 3 steps by 0.02f under the same 2.99 gate. The achievement fires once the value
			// passes 2.98f.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <2.99){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+0.02f;
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] > 2.98f){
						testGPGMenu.postAchievement("elfabilityMAXAchievement");
					}
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		else if(NowSelect==4){
			// Hero 4 is the same as hero 3, with its own achievement id. Playing the sound before
			// updating the value changes nothing here.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <2.99){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+0.02f;
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] > 2.98f){
						testGPGMenu.postAchievement("fighterAbilityMAXAchievement");
					}
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		else if(NowSelect==5){
			// Hero 5's gate is <= 49.95f, so a value of 49.5 can buy once more and reach 50. That
			// step passes 49.95f and posts the achievement, and 50 then fails this gate and
			// ShopView's < 50 check, which shows Max.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <=49.95f){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+0.5f;
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] > 49.95f){
						testGPGMenu.postAchievement("paladinAbilityMAXAchievement");
					}
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		else if(NowSelect==6){
			// Hero 6 steps by 5 while under 500. A purchase from 495 reaches 500, which passes the
			// > 495f achievement test and closes the gate.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <500f){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+5;
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] > 495f){
						testGPGMenu.postAchievement("archerAbilityMAXAchievement");
					}
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		else if(NowSelect==7){
			// Hero 7 uses hero 6's step, cap and achievement threshold, with its own achievement
			// id.
			if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] <500f){
				if(TotalMoney>=PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]){
					MoneyMinus(PassiveUpgradeFirstMoney[NowSelect-1]+PassiveUpgradeCount[NowSelect-1] * PassiveUpgradeRatioMoney[NowSelect-1]);
					PassiveUpgradeCount[NowSelect-1]++;
					GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] = GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1]+5;
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroUpgrade");
					if(GameObject.Find("GM").GetComponent<PlayerControl>().PassiveUpgardeData[NowSelect -1] > 495f){
						testGPGMenu.postAchievement("wizardAbilityMAXAchievement");
					}
					if(NowSelect==1){
						PlayerSetting_1();
					}
					else if(NowSelect==2){
						PlayerSetting_2();
					}
					else if(NowSelect==3){
						PlayerSetting_3();
					}
					else if(NowSelect==4){
						PlayerSetting_4();
					}
					else if(NowSelect==5){
						PlayerSetting_5();
					}
					else if(NowSelect==6){
						PlayerSetting_6();
					}
					else if(NowSelect==7){
						PlayerSetting_7();
					}
					GameObject.Find("GM").SendMessage("PassiveCheck");
					GameObject.Find("GM").SendMessage("CheckLevelUp", NowSelect);
				}
				else{
					GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
					gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
					foreach (GameObject gameObj in gos) {
				        gameObj.collider.enabled = true;
				    	gameObj.GetComponent<UISprite>().enabled = true;
				    }
				}
			}
		}
		// SaveGame is sent on every call, including calls where the hero was at its cap and
		// nothing changed.
		GameObject.Find("GM").SendMessage("SaveGame");
	}


	/// <summary>
	/// Selects hero 1. It sets the passive image to "1", shows the red highlight at x -684, sets
	/// NowSelect, redraws and saves. Hero 1 is owned from the start, so there is no buy branch.
	/// </summary>
	public void PlayerSetting_1(){
		GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "1";
		GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
		GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-684, 194, 0);
		// NowSelect must be set before ShopView, which reads every label value at NowSelect-1.
		NowSelect = 1;
		ShopView();
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// If hero 2 is owned, this highlights it at x -408, sets the passive image and redraws. If
	/// not, PlayerBuy_2 handles the highlight and the buy or lack-gold popup. NowSelect still moves
	/// to 2 and ShopView shows hero 2's numbers. Both paths save.
	/// </summary>
	public void PlayerSetting_2(){
		if(StatePlayerBuy_2){
            GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "2";
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-408, 194, 0);

			NowSelect = 2;
			ShopView();
		}
		else{
			PlayerBuy_2();

			NowSelect = 2;
			ShopView();
		}
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Same flow as PlayerSetting_2, for hero 3 with the highlight at x -546.
	/// </summary>
	public void PlayerSetting_3(){
		if(StatePlayerBuy_3){
            GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "3";
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-546, 194, 0);
			
			NowSelect = 3;
			ShopView();
		}
		else{
			PlayerBuy_3();

			NowSelect = 3;
			ShopView();
		}
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Same flow as PlayerSetting_2, for hero 4 with the highlight at x -268.
	/// </summary>
	public void PlayerSetting_4(){
		if(StatePlayerBuy_4){
            GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "4";
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-268, 194, 0);
			
			NowSelect = 4;
			ShopView();
		}
		else{
			PlayerBuy_4();

			NowSelect = 4;
			ShopView();
		}
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Same flow as PlayerSetting_2, for hero 5 with the highlight at x -130.
	/// </summary>
	public void PlayerSetting_5(){
		if(StatePlayerBuy_5){
            GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "5";
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-130, 194, 0);
			
			NowSelect = 5;
			ShopView();
		}
		else{
			PlayerBuy_5();

			NowSelect = 5;
			ShopView();
		}
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Same flow as PlayerSetting_2, for hero 6 with the highlight at x 11.
	/// </summary>
	public void PlayerSetting_6(){
		if(StatePlayerBuy_6){
            GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "6";
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(11, 194, 0);

			NowSelect = 6;
			ShopView();
		}
		else{
			PlayerBuy_6();

			NowSelect = 6;
			ShopView();
		}
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Same flow as PlayerSetting_2, for hero 7 with the highlight at x 149.
	/// </summary>
	public void PlayerSetting_7(){
		if(StatePlayerBuy_7){
            GameObject.Find("PassiveImage").GetComponent<UISprite> ().spriteName = "7";
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(149, 194, 0);
			
			NowSelect = 7;
			ShopView();
		}
		else{
			PlayerBuy_7();

			NowSelect = 7;
			ShopView();
		}
		
		//SaveGame PLAYER REFRESH
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Completes the purchase that PlayerBuy_N recorded in HeroBuyNum. The gold was checked when
	/// the popup opened, and the price is deducted here without a second check. Each branch swaps
	/// the card sprite, marks the hero owned, pays, tells GM, hides the popup, selects the hero,
	/// plays a sound, posts an achievement and asks TouchController to refresh the shop.
	/// </summary>
	public void BuyOK(){
		if(HeroBuyNum == 2){
			PlayerSettingSprite_2.GetComponent<UISprite>().spriteName = "UI_shop_H0202_1";
			PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite = "UI_shop_H0202_1";
			// The owned flag is set before PlayerSetting_2 runs. That call then takes the owned
			// branch (highlight and stats) instead of calling PlayerBuy_2 and reopening the
			// confirmation popup.
			StatePlayerBuy_2 = true;
			MoneyMinus(PlayerPrice_2);
			GameObject.Find("GM").SendMessage("BuyPlayer2");
			
			// Hides each object tagged "HeroPopUp" by disabling both its collider and its sprite,
			// so the popup neither shows nor catches taps.
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = false;
		    	gameObj.GetComponent<UISprite>().enabled = false;
		    }
			PlayerSetting_2();
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroBuy");
			testGPGMenu.postAchievement("BarbarianPurchaseAchievement");
			GameObject.Find("TouchController").SendMessage("RefreshShop");
		}
		else if(HeroBuyNum == 3){
			// The hero 3 branch follows the same order as hero 2, with its own sprite name, price,
			// GM message and achievement.
			PlayerSettingSprite_3.GetComponent<UISprite>().spriteName = "UI_shop_H0302_1";
			PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite = "UI_shop_H0302_1";
			StatePlayerBuy_3 = true;
			MoneyMinus(PlayerPrice_3);
			GameObject.Find("GM").SendMessage("BuyPlayer3");
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = false;
		    	gameObj.GetComponent<UISprite>().enabled = false;
		    }
			PlayerSetting_3();
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroBuy");
			testGPGMenu.postAchievement("ElfPurchaseAchievement");
			GameObject.Find("TouchController").SendMessage("RefreshShop");
		}
		else if(HeroBuyNum == 4){
			// The hero 4 branch follows the same order as hero 2.
			PlayerSettingSprite_4.GetComponent<UISprite>().spriteName = "UI_shop_H0402_1";
			PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite = "UI_shop_H0402_1";
			StatePlayerBuy_4 = true;
			MoneyMinus(PlayerPrice_4);
			GameObject.Find("GM").SendMessage("BuyPlayer4");
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = false;
		    	gameObj.GetComponent<UISprite>().enabled = false;
		    }
			PlayerSetting_4();
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroBuy");
			testGPGMenu.postAchievement("FighterPurchaseAchievement");
			GameObject.Find("TouchController").SendMessage("RefreshShop");
		}
		else if(HeroBuyNum == 5){
			// The hero 5 branch follows the same order as hero 2.
			PlayerSettingSprite_5.GetComponent<UISprite>().spriteName = "UI_shop_H0502_1";
			PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite = "UI_shop_H0502_1";
			StatePlayerBuy_5 = true;
			MoneyMinus(PlayerPrice_5);
			GameObject.Find("GM").SendMessage("BuyPlayer5");
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = false;
		    	gameObj.GetComponent<UISprite>().enabled = false;
		    }
			PlayerSetting_5();
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroBuy");
			testGPGMenu.postAchievement("PaladinPurchaseAchievement");
			GameObject.Find("TouchController").SendMessage("RefreshShop");
		}
		else if(HeroBuyNum == 6){
			// The hero 6 branch follows the same order as hero 2.
			PlayerSettingSprite_6.GetComponent<UISprite>().spriteName = "UI_shop_H0602_1";
			PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite = "UI_shop_H0602_1";
			StatePlayerBuy_6 = true;
			MoneyMinus(PlayerPrice_6);
			GameObject.Find("GM").SendMessage("BuyPlayer6");
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = false;
		    	gameObj.GetComponent<UISprite>().enabled = false;
		    }
			PlayerSetting_6();
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroBuy");
			testGPGMenu.postAchievement("ArcherPurchaseAchievement");
			GameObject.Find("TouchController").SendMessage("RefreshShop");
		}	
		else if(HeroBuyNum == 7){
			// The hero 7 branch follows the same order as hero 2.
			PlayerSettingSprite_7.GetComponent<UISprite>().spriteName = "UI_shop_H0702_1";
			PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite = "UI_shop_H0702_1";
			StatePlayerBuy_7 = true;
			MoneyMinus(PlayerPrice_7);
			GameObject.Find("GM").SendMessage("BuyPlayer7");
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = false;
		    	gameObj.GetComponent<UISprite>().enabled = false;
		    }
			PlayerSetting_7();
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroBuy");
			testGPGMenu.postAchievement("WizardPurchaseAchievement");
			GameObject.Find("TouchController").SendMessage("RefreshShop");
		}
		
		//SaveGame BUY
		GameObject.Find("GM").SendMessage("SaveGame");
	}
	
	/// <summary>
	/// Closes the hero and upgrade popups and redraws. NowSelect keeps the value PlayerSetting_N
	/// gave it, so ShopView keeps showing the unbought hero's numbers.
	/// </summary>
	public void BuyCancel(){
		gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
		foreach (GameObject gameObj in gos) {
	        gameObj.collider.enabled = false;
	    	gameObj.GetComponent<UISprite>().enabled = false;
	    }
        gos = GameObject.FindGameObjectsWithTag("UpgradePopUp");
        foreach (GameObject gameObj in gos) {
            gameObj.collider.enabled = false;
            gameObj.GetComponent<UISprite>().enabled = false;
        }
		ShopView();
	}
	
	/// <summary>
	/// Hides the popup that the upgrade methods open when gold is short.
	/// </summary>
	public void LackGoldCancel(){
		gos = GameObject.FindGameObjectsWithTag("LackGoldPopUp");
		foreach (GameObject gameObj in gos) {
	        gameObj.collider.enabled = false;
	    	gameObj.GetComponent<UISprite>().enabled = false;
	    }
	}
	
	/// <summary>
	/// Closes the lack-gold and confirmation popups and moves the selection back to hero 1.
	/// ShopView runs twice: once here and once inside PlayerSetting_1.
	/// </summary>
	public void HeroLackGoldCancel(){
		gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
		foreach (GameObject gameObj in gos) {
	        gameObj.collider.enabled = false;
	    	gameObj.GetComponent<UISprite>().enabled = false;
	    }
		
		gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
		foreach (GameObject gameObj in gos) {
	        gameObj.collider.enabled = false;
	    	gameObj.GetComponent<UISprite>().enabled = false;
	    }
		NowSelect = 1;
		ShopView();
		PlayerSetting_1();
	}
	
	/// <summary>
	/// If hero 2 is already owned, neither branch runs. If the gold covers PlayerPrice_2, this
	/// highlights hero 2, opens the confirmation popup and records HeroBuyNum for BuyOK. Otherwise
	/// it highlights, plays the error sound and opens the hero lack-gold popup, leaving HeroBuyNum
	/// unchanged.
	/// </summary>
	public void PlayerBuy_2(){
		if(StatePlayerBuy_2==false && TotalMoney >= PlayerPrice_2){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-408, 194, 0);
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
			HeroBuyNum = 2;
		}
		else if(StatePlayerBuy_2==false && TotalMoney < PlayerPrice_2){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-408, 194, 0);
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
	}
	
	/// <summary>
	/// Same as PlayerBuy_2, for hero 3 at x -546.
	/// </summary>
	public void PlayerBuy_3(){
		if(StatePlayerBuy_3==false && TotalMoney >= PlayerPrice_3){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-546, 194, 0);
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
			HeroBuyNum = 3;
		}
		else if(StatePlayerBuy_3==false && TotalMoney < PlayerPrice_3){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-546, 194, 0);
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
	}
	
	/// <summary>
	/// Same as PlayerBuy_2, for hero 4 at x -268.
	/// </summary>
	public void PlayerBuy_4(){
		if(StatePlayerBuy_4==false && TotalMoney >= PlayerPrice_4){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-268, 194, 0);
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
			HeroBuyNum = 4;
		}
		else if(StatePlayerBuy_4==false && TotalMoney < PlayerPrice_4){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-268, 194, 0);
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
	}
	
	/// <summary>
	/// Same as PlayerBuy_2, for hero 5 at x -130.
	/// </summary>
	public void PlayerBuy_5(){
		if(StatePlayerBuy_5==false && TotalMoney >= PlayerPrice_5){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-130, 194, 0);
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
			HeroBuyNum = 5;
		}
		else if(StatePlayerBuy_5==false && TotalMoney < PlayerPrice_5){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(-130, 194, 0);
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
	}
	
	/// <summary>
	/// Same as PlayerBuy_2, for hero 6 at x 11.
	/// </summary>
	public void PlayerBuy_6(){
		if(StatePlayerBuy_6==false && TotalMoney >= PlayerPrice_6){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(11, 194, 0);
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
			HeroBuyNum = 6;
		}
		else if(StatePlayerBuy_6==false && TotalMoney < PlayerPrice_6){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(11, 194, 0);
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
	}
	
	/// <summary>
	/// Same as PlayerBuy_2, for hero 7, placing the highlight at x 148.
	/// </summary>
	public void PlayerBuy_7(){
		if(StatePlayerBuy_7==false && TotalMoney >= PlayerPrice_7 ){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(148, 194, 0);
			
			gos = GameObject.FindGameObjectsWithTag("HeroPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
			HeroBuyNum = 7;
		}
		else if(StatePlayerBuy_7==false && TotalMoney < PlayerPrice_7){
			GameObject.Find ("PlayerSettingRed").GetComponent<UISprite> ().enabled = true;
			GameObject.Find("PlayerSettingRed").transform.localPosition = new Vector3(148, 194, 0);
			GameObject.Find("SoundManager").SendMessage("SoundPlay", "error");
			gos = GameObject.FindGameObjectsWithTag("HeroLackGoldPopUp");
			foreach (GameObject gameObj in gos) {
		        gameObj.collider.enabled = true;
		    	gameObj.GetComponent<UISprite>().enabled = true;
		    }
		}
	}
	
	/// <summary>
	/// Toggles hero 1's button between its hero card (H0101 or H0102) and the explanation card
	/// "UI_shop_1_1". On the way back, ownership decides which card is used. A normalSprite
	/// matching none of these names leaves the button unchanged.
	/// </summary>
	public void PlayerExplain_1(){
		if(PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite == "UI_shop_H0102" || PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite == "UI_shop_H0101"){
			PlayerSettingSprite_1.GetComponent<UISprite>().spriteName = "UI_shop_1_1";
			PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite = "UI_shop_1_1";
		}
		else if(PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite == "UI_shop_1_1"){
			if(StatePlayerBuy_1 == true){
				PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite = "UI_shop_H0102";
				PlayerSettingSprite_1.GetComponent<UISprite>().spriteName = "UI_shop_H0102";
			}
			else{
				PlayerSettingSprite_1.GetComponent<UIButton>().normalSprite = "UI_shop_H0101";
				PlayerSettingSprite_1.GetComponent<UISprite>().spriteName = "UI_shop_H0101";
			}
		}
	}
	
	/// <summary>
	/// Same toggle for hero 2. The "UI_shop_H0202_1" name that BuyOK assigns matches neither test,
	/// so a call after a purchase leaves the button as it is.
	/// </summary>
	public void PlayerExplain_2(){
		if(PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite == "UI_shop_H0202" || PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite == "UI_shop_H0201"){
			PlayerSettingSprite_2.GetComponent<UISprite>().spriteName = "UI_shop_2_1";
			PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite = "UI_shop_2_1";
		}
		else if(PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite == "UI_shop_2_1"){
			if(StatePlayerBuy_2 == true){
				PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite = "UI_shop_H0202";
				PlayerSettingSprite_2.GetComponent<UISprite>().spriteName = "UI_shop_H0202";
			}
			else{
				PlayerSettingSprite_2.GetComponent<UIButton>().normalSprite = "UI_shop_H0201";
				PlayerSettingSprite_2.GetComponent<UISprite>().spriteName = "UI_shop_H0201";
			}
		}	
	}
	
	/// <summary>
	/// Same toggle for hero 3, between H0301/H0302 and "UI_shop_3_1".
	/// </summary>
	public void PlayerExplain_3(){
		if(PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite == "UI_shop_H0302" || PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite == "UI_shop_H0301"){
			PlayerSettingSprite_3.GetComponent<UISprite>().spriteName = "UI_shop_3_1";
			PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite = "UI_shop_3_1";
		}
		else if(PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite == "UI_shop_3_1"){
			if(StatePlayerBuy_3 == true){
				PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite = "UI_shop_H0302";
				PlayerSettingSprite_3.GetComponent<UISprite>().spriteName = "UI_shop_H0302";
			}
			else{
				PlayerSettingSprite_3.GetComponent<UIButton>().normalSprite = "UI_shop_H0301";
				PlayerSettingSprite_3.GetComponent<UISprite>().spriteName = "UI_shop_H0301";
			}
		}	
	}
	
	/// <summary>
	/// Same toggle for hero 4, between H0401/H0402 and "UI_shop_4_1".
	/// </summary>
	public void PlayerExplain_4(){
		if(PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite == "UI_shop_H0402" || PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite == "UI_shop_H0401"){
			PlayerSettingSprite_4.GetComponent<UISprite>().spriteName = "UI_shop_4_1";
			PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite = "UI_shop_4_1";
		}
		else if(PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite == "UI_shop_4_1"){
			if(StatePlayerBuy_4 == true){
				PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite = "UI_shop_H0402";
				PlayerSettingSprite_4.GetComponent<UISprite>().spriteName = "UI_shop_H0402";
			}
			else{
				PlayerSettingSprite_4.GetComponent<UIButton>().normalSprite = "UI_shop_H0401";
				PlayerSettingSprite_4.GetComponent<UISprite>().spriteName = "UI_shop_H0401";
			}
		}	
	}
	
	/// <summary>
	/// Same toggle for hero 5, between H0501/H0502 and "UI_shop_5_1".
	/// </summary>
	public void PlayerExplain_5(){
		if(PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite == "UI_shop_H0502" || PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite == "UI_shop_H0501"){
			PlayerSettingSprite_5.GetComponent<UISprite>().spriteName = "UI_shop_5_1";
			PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite = "UI_shop_5_1";
		}
		else if(PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite == "UI_shop_5_1"){
			if(StatePlayerBuy_5 == true){
				PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite = "UI_shop_H0502";
				PlayerSettingSprite_5.GetComponent<UISprite>().spriteName = "UI_shop_H0502";
			}
			else{
				PlayerSettingSprite_5.GetComponent<UIButton>().normalSprite = "UI_shop_H0501";
				PlayerSettingSprite_5.GetComponent<UISprite>().spriteName = "UI_shop_H0501";
			}
		}	
	}
	
	/// <summary>
	/// Same toggle for hero 6, between H0601/H0602 and "UI_shop_6_1".
	/// </summary>
	public void PlayerExplain_6(){
		if(PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite == "UI_shop_H0602" || PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite == "UI_shop_H0601"){
			PlayerSettingSprite_6.GetComponent<UISprite>().spriteName = "UI_shop_6_1";
			PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite = "UI_shop_6_1";
		}
		else if(PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite == "UI_shop_6_1"){
			if(StatePlayerBuy_6 == true){
				PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite = "UI_shop_H0602";
				PlayerSettingSprite_6.GetComponent<UISprite>().spriteName = "UI_shop_H0602";
			}
			else{
				PlayerSettingSprite_6.GetComponent<UIButton>().normalSprite = "UI_shop_H0601";
				PlayerSettingSprite_6.GetComponent<UISprite>().spriteName = "UI_shop_H0601";
			}
		}
	}
	
	/// <summary>
	/// Same toggle for hero 7, between H0701/H0702 and "UI_shop_7_1".
	/// </summary>
	public void PlayerExplain_7(){
		if(PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite == "UI_shop_H0702" || PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite == "UI_shop_H0701"){
			PlayerSettingSprite_7.GetComponent<UISprite>().spriteName = "UI_shop_7_1";
			PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite = "UI_shop_7_1";
		}
		else if(PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite == "UI_shop_7_1"){
			if(StatePlayerBuy_7 == true){
				PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite = "UI_shop_H0702";
				PlayerSettingSprite_7.GetComponent<UISprite>().spriteName = "UI_shop_H0702";
			}
			else{
				PlayerSettingSprite_7.GetComponent<UIButton>().normalSprite = "UI_shop_H0701";
				PlayerSettingSprite_7.GetComponent<UISprite>().spriteName = "UI_shop_H0701";
			}
		}
	}

	///InApp///
	public void LeftInAppStart(){
		// Sends the "noads" message to the "Unibill" object. The reward itself is applied in
		// LeftInAppEnd.
		GameObject.Find("Unibill").SendMessage("noads");
	}
	/// <summary>
	/// Sets the static AdControl.RemoveAds flag and stores 1 under "RemoveAds" in PlayerPrefs, so
	/// the setting is kept across sessions.
	/// </summary>
	public void LeftInAppEnd(){
		AdControl.RemoveAds = true;
		PlayerPrefs.SetInt("RemoveAds",1);
	}
	
	/// <summary>
	/// Sends the "plus5000000" message to the "Unibill" object. CenterInAppEnd then adds the gold.
	/// </summary>
	public void CenterInAppStart(){
		GameObject.Find("Unibill").SendMessage("plus5000000");
	}
	/// <summary>
	/// Adds 5,000,000 gold only while the total is below 2,000,000,000, then refreshes the label
	/// and saves.
	/// </summary>
	public void CenterInAppEnd(){
		if(TotalMoney<2000000000){
			TotalMoney = TotalMoney+5000000;
		}
		
		if(TotalMoney==0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>1){
			GameObject.Find("Money").GetComponent<UILabel>().text=TotalMoney.ToString("#,##0");
		}
		else if(TotalMoney<0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>0 && TotalMoney <1){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		
		// The value saved is read through the MoneyControl on the "UIController" object. It equals
		// this TotalMoney only when this component is the one on that object.
		PlayerPrefs.SetInt("TotalMoney", GameObject.Find ("UIController").GetComponent<MoneyControl> ().TotalMoney);
	}
	
	/// <summary>
	/// Sends the "plus11000000" message to the "Unibill" object. RightInAppEnd then adds the gold.
	/// </summary>
	public void RightInAppStart(){
		GameObject.Find("Unibill").SendMessage("plus11000000");
	}
	/// <summary>
	/// Adds 11,000,000 gold under the same 2,000,000,000 limit as CenterInAppEnd, then refreshes
	/// the label and saves the same way.
	/// </summary>
	public void RightInAppEnd(){
		if(TotalMoney<2000000000){
			TotalMoney = TotalMoney+11000000;
		}

		if(TotalMoney==0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>1){
			GameObject.Find("Money").GetComponent<UILabel>().text=TotalMoney.ToString("#,##0");
		}
		else if(TotalMoney<0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>0 && TotalMoney <1){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}

		PlayerPrefs.SetInt("TotalMoney", GameObject.Find ("UIController").GetComponent<MoneyControl> ().TotalMoney);
	}
	
	/// <summary>
	/// Switches to the "InApp" scene through Application.LoadLevel.
	/// </summary>
	public void OpenInAppEnd(){
		Application.LoadLevel("InApp");
	}
	
	/// <summary>
	/// Closes the in-app overlay. The ShopImage sprite shows whether the shop is open behind it.
	/// Only when it is not does this close the NGUI panel and set Time.timeScale back to 1, so an
	/// open shop stays paused.
	/// </summary>
	public void CloseInApp(){
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");

		if (GameObject.Find ("ShopImage").GetComponent<UISprite> ().enabled == false) {
			GameObject.Find("TouchController").SendMessage("CloseNguiPanel");
		}
		
		AdControl.HideBanner();
		if(GameObject.Find ("ShopImage").GetComponent<UISprite> ().enabled == false){
			Time.timeScale = 1;
		}
		
	    // Turns off the collider and sprite of each object tagged "InApp", then the labels tagged
	    // "InAppLabel", then the "Quit" buttons.
	    GameObject[] inAppObjects = GameObject.FindGameObjectsWithTag("InApp");
	    foreach (GameObject gameObj in inAppObjects) {
	        gameObj.collider.enabled = false; 
	    	gameObj.GetComponent<UISprite>().enabled = false;
	    }
		
	    inAppObjects = GameObject.FindGameObjectsWithTag("InAppLabel");
	    foreach (GameObject gameObj in inAppObjects) {
	        gameObj.GetComponent<UILabel>().enabled = false; 
	    }
		
	    inAppObjects = GameObject.FindGameObjectsWithTag("Quit");
	    foreach (GameObject gameObj in inAppObjects) {
	        gameObj.GetComponent<UISprite>().enabled = false; 
			gameObj.collider.enabled = false;
	    }
		
		// Puts back fixed sorting orders: 2 for MonsterAttackEffect, 10 for the first child of
		// each "GoldEffectSet", and 2 for MonsterMissEffect's first child.
		MonsterAttackEffect.GetComponent<Renderer>().sortingOrder=2;
	    inAppObjects = GameObject.FindGameObjectsWithTag("GoldEffectSet");
	    foreach (GameObject gameObj in inAppObjects) {
			gameObj.transform.GetChild(0).GetComponent<Renderer>().sortingOrder=10;
	    }
		MonsterMissEffect.transform.GetChild(0).GetComponent<Renderer>().sortingOrder=2;
	}

	/// <summary>
	/// Plays the button sound, then forwards "TapjoyOpen" to the "TapjoyPlugin" object.
	/// </summary>
	public void TapjoyOpen(){
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
		GameObject.Find("TapjoyPlugin").SendMessage("TapjoyOpen");
	}
	
	/// <summary>
	/// Plays the button sound, then forwards "TapjoyPopUpClose" to the "TapjoyPlugin" object.
	/// </summary>
	public void TapjoyClose(){
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
		GameObject.Find("TapjoyPlugin").SendMessage("TapjoyPopUpClose");
	}
	
	///MONEY FUNCTION///
	void MoneyPlus(int InputMoney){
		// The limit is checked before adding, so a total just under it still receives the full
		// amount. For example, 1,999,999,000 + 5,000 gives 2,000,004,000. After that, further
		// additions are skipped.
		if(TotalMoney<2000000000){
			TotalMoney = TotalMoney+InputMoney;
		}
		
		// Zero and negative totals show "0", and totals of 1 or more are shown with group
		// separators.
		if(TotalMoney==0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>=1){
			GameObject.Find("Money").GetComponent<UILabel>().text=TotalMoney.ToString("#,##0");
		}
		else if(TotalMoney<0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>0 && TotalMoney <1){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		// Saves on every call, so the stored gold always matches the label.
		PlayerPrefs.SetInt("TotalMoney",TotalMoney);
	}
	
	/// <summary>
	/// MoneyMinus has no lower bound. Every caller first checks TotalMoney against the price: the
	/// upgrade methods directly, and BuyOK through PlayerBuy_N. A negative result would show "0"
	/// but be stored as it is.
	/// </summary>
	void MoneyMinus(int InputMoney){
		TotalMoney = TotalMoney-InputMoney;
		
		if(TotalMoney==0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>=1){
			GameObject.Find("Money").GetComponent<UILabel>().text=TotalMoney.ToString("#,##0");
		}
		else if(TotalMoney<0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>0 && TotalMoney <1){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		PlayerPrefs.SetInt("TotalMoney",TotalMoney);
	}
	
	/// <summary>
	/// Scales the drop by PassiveMoney and rounds up. For example, 7 * 1.5 = 10.5 adds 11, 7 * 1.0
	/// adds 7, and a PassiveMoney of 0 adds nothing.
	/// </summary>
	void MoneyDrop(int InputMoney){
        if (TotalMoney < 2000000000)
        {
            // The 2,000,000,000 limit is checked before adding, as in MoneyPlus.
            TotalMoney = TotalMoney + (int)System.Math.Ceiling(InputMoney * PassiveMoney);
        }
		
		if(TotalMoney==0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>=1){
			GameObject.Find("Money").GetComponent<UILabel>().text=TotalMoney.ToString("#,##0");
		}
		else if(TotalMoney<0){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		else if(TotalMoney>0 && TotalMoney <1){
			GameObject.Find("Money").GetComponent<UILabel>().text="0";
		}
		// Saves on every call, as the other money helpers do.
		PlayerPrefs.SetInt("TotalMoney",TotalMoney);
	}
}
