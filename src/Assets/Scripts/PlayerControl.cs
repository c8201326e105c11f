/*
 * Runs the player side of a floor-by-floor battle: spawns clones of the characters in seven slots,
 * scrolls seven floor and background tiles up on a won floor and down on a lost one, applies
 * passive bonuses, runs the slot menu and saves progress in PlayerPrefs. Update calls PlayerMaker,
 * which picks a spawn point by floor parity and game state, asks IsInsert for room and spends
 * production capacity. PlayerFloorClear and MonsterFloorClear start the FloorMovingUp and
 * FloorMovingDown coroutines, which shift the tiles, change FightNowIndex and save. Start builds
 * the arrays and tile lists that every other method relies on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // List
using System.Linq; //Enumerable

/// <summary>
/// Depends on scene objects looked up by name at call time, such as UIController with MoneyControl,
/// GM with LevelUpControl and MonsterControl, SoundManager, Floor0 to Floor6 and BackGroundFloor0
/// to BackGroundFloor6. GameObject.Find returns null for a missing or inactive object, so each one
/// must exist and be active whenever a method here touches it.
/// </summary>
public class PlayerControl : MonoBehaviour {	

	/// <summary>
	/// Indexed by character number minus one. SaveGame, LoadGame and the selection menu take the
	/// character number from the third character of a prefab's name, so a prefab named "H_4" has to
	/// sit at index 3 for saved slots to reload as the same character.
	/// </summary>
	public GameObject[] PlayerPrefabList; //캐릭터 종류
	/// <summary>
	/// Only element 7 is read in this class, as the sprite for an empty slot or select button, so
	/// the array needs at least eight entries.
	/// </summary>
	public string[] ArrangeSpriteName; //배치창 이미지
    /// <summary>
    /// Spawn points whose positions PlayerMaker copies: PlayerLeftPool and PlayerRightPool put a
    /// new player on the current floor, while the two Down pools put it on the floor below.
    /// </summary>
    public Transform PlayerLeftPool; //왼쪽오른쪽
    public Transform PlayerLeftDownPool;
    public Transform PlayerRightPool;
    public Transform PlayerRightDownPool;
    private int PlayerCount;
	/// <summary>
	/// Distance in world x a player on the checked floor must have moved away from the spawn marker
	/// before IsInsert allows the next spawn.
	/// </summary>
	public float PlayerSpace; // 캐릭터 생성 간격
	public int StateFloorMovingUp; //이건 안씀
	public int StateFloorMovingDown;
	private int FloorUpCount = 0;
	/// <summary>
	/// MonsterFloorClear sets this to 1 and PlayerFloorClear sets it to 0. While it is 1,
	/// PlayerMaker spawns on the current floor from the side chosen by floor parity instead of on
	/// the floor below.
	/// </summary>
	public int StateCheckLose; //배치할 시간 정함 0이면 못배치 1이면 배치 가능
	/// <summary>
	/// Time.time of the last spawn IsInsert allowed; IsInsert wants at least 0.5 seconds since this
	/// value, and both floor-move coroutines push it 2 seconds forward.
	/// </summary>
	public float OldTime; //생산이랑 연관 있는 시간
	/// <summary>
	/// Seven slots filled in order by PlayerMaker; a null entry is an empty slot and is skipped.
	/// Start replaces the array with a new one whose first slot holds the first character.
	/// </summary>
	public GameObject[] PlayerSetList; // 현재 배치된 캐릭터들 리스트
	/// <summary>
	/// Characters the player owns, at the same index as PlayerPrefabList; a null entry means not
	/// owned. SaveGame stores only owned or not, and LoadGame rebuilds the references from
	/// PlayerPrefabList.
	/// </summary>
	public GameObject[] PlayerBuyList; // 산 캐릭터들 리스트
	/// <summary>
	/// Index of the next slot PlayerMaker will spawn from; it can reach 7 after the last slot and
	/// is wrapped back to 0 before the next use.
	/// </summary>
	public int PlayerSetListCount = 0;  //move()를 실행시키기 위해서 PlayerSetList배열을 가리키는 번호
	/// <summary>
	/// Slot (0 to 6) whose menu was opened by SelectPlayerN; the SelectChangePlayerN methods write
	/// the chosen character into PlayerSetList at this index.
	/// </summary>
	public int SelectIndex; //배치할 캐릭터 칸을 가리킴
	/// <summary>
	/// One button per slot, indexed like PlayerSetList; its sprite and normalSprite are kept equal
	/// so the button shows the placed character or the empty sprite.
	/// </summary>
	public GameObject[] PlayerPlaceMenuSprite; //배치할 자리
	public GameObject Player_Choice2;
	private GameObject TempDirectChange; //Enabled 껐을 때 캐릭터 방향 바뀜 이를 방지하기 위함
	private GameObject[] gos2;
	
	/// <summary>
	/// Parent that OffEnable moves far-below players under and StartEnable takes them back from.
	/// </summary>
	public GameObject DisableObj; //비활성해 시킬 캐릭터들
	/// <summary>
	/// Ordered lowest tile first: after Start and after every floor move, FloorList[k] is labelled
	/// with floor FightNowIndex - 3 + k, so index 3 is the current floor. BackGroundFloor keeps the
	/// same order and both lists must always be rotated together.
	/// </summary>
	private List<GameObject> FloorList; //바닥들 있는 리스트
	private List<GameObject> BackGroundFloor; //배경들 있는 리스트
	private GameObject TempObj;
	/// <summary>
	/// Y positions taken before a slide begins, so the slide can end at exactly the start position
	/// minus 215 (or plus 215 in oldFloor2) however far physics moved the tile in two seconds.
	/// </summary>
	private float[] oldFloor; // 신 클리어 후 새롭게 이동하는 바닥들 올라갈 때
	private float[] oldFloor2;//신 클리어 후 새롭게 이동하는 바닥들 내려갈 때
	private float[] oldBackGroundFloor; //배경들 올라갈 때
	private float[] oldBackGroundFloor2; //배경들 내려갈 때
	
	public UIAtlas floorset1; //바닥 종류
	public UIAtlas floorset2;
	public UIAtlas floorset3;
	
	/// <summary>
	/// Indexed by character like PlayerPrefabList; PassiveCheck shows icon i only while character
	/// i+1 is present near the current floor.
	/// </summary>
	public GameObject[] PassiveIcon; //났다 사라졌다 하는 패시브 아이콘 리스트
	/// <summary>
	/// Per-character passive values: PassiveCheck applies PassiveDefaultData[i] when character i+1
	/// is absent and PassiveUpgardeData[i] when it is present. Both need at least seven entries;
	/// only the upgraded values are saved.
	/// </summary>
	public float[] PassiveDefaultData; //패시브 데이터 
	public float[] PassiveUpgardeData;
	/// <summary>
	/// Current floor, starting at 1. MonsterControl on GM keeps its own FightNowIndex, and every
	/// change here is mirrored there so the two stay equal.
	/// </summary>
	public int FightNowIndex = 1; //지금 몇 층인지
	/// <summary>
	/// Gate checked by Update: PlayerMakeStop sets it to 0 during a floor change and PlayerReMake
	/// sets it back to 1.
	/// </summary>
	public int StateMakingPlayer = 1; //1일 때는 캐릭터 생성, 0일 때는 생성 멈춤
	public GameObject GoldEffect;
	
	/// <summary>
	/// FloorMovingUp refills life and saves ResetFloor whenever the new floor modulo this value is
	/// 1, so it must be nonzero; with 5 that is floors 6, 11, 16 and so on.
	/// </summary>
	public int UnitFloor; // 몇 층 보스에서 100명 리필할것인지 설정
	
	/// <summary>
	/// Start reads it from PlayerPrefs, where SaveGame always writes 1. While it is 1, odd floors
	/// spawn on the current floor from the left; PlayerMaker clears it when it reaches a branch for
	/// floor 2 or an even floor.
	/// </summary>
	public int NowGameOver;
	
	/// <summary>
	/// Highest floor reached; FloorMovingUp uses it so the ending and clear screens play only on a
	/// new record.
	/// </summary>
	public int SaveBestFloor = 1; //최고 기록치 저장
	
	public GameObject EndingAnimation; //연출 
	
	/// <summary>
	/// Cost Re1FGameOk takes from MoneyControl.TotalMoney to restart from floor 1.
	/// </summary>
	public int RegamePrice = 1000000; // 1층으로 재시작할 때 가격
	int GameOverCount = 10;
	/// <summary>
	/// Shown in the KillNumber label by Start and posted to the kill leaderboard by every SaveGame.
	/// </summary>
	public int KillNumber; // 킬 넘버
	
	/***********************/
	public int nGameOver; //게임 오버 횟수
	bool isRestart = false;
	/***********************/
	
	/*************************** 코스트 관리 ***************************/
	public int NowLifeCapacity = 1;
	public int PlusLifeCapacity = 1;
	public int FirstLifeCapacity = 1; 
	
	/// <summary>
	/// Spawns still allowed; PlayerMaker spends one per spawn unless DeleteProduceCapacity has
	/// credit, and Update stops calling PlayerMaker once both reach zero.
	/// </summary>
	public int NowProduceCapacity = 1;
	public int PlusProduceCapacity = 1;
	public int FirstProduceCapacity = 1;
   
    /// <summary>
    /// Spawn credits earned when a floor move destroys players; PlayerMaker spends these before
    /// NowProduceCapacity.
    /// </summary>
    public int DeleteProduceCapacity = 0;
   /**********************************************************************/

	/*************************** 로드 세이브 ***************************/
	public void LoadCloud(int nSlot){  
			
		
	}
	        
	// 세이브
	public void SaveGame() {
			
			// Start reads this key back into NowGameOver on the next scene load.
			PlayerPrefs.SetInt("NowGameOver", 1); //"저장하고 나가기" 선택지로 나갔을때 데이터 유무의 판단		
    		
    		PlayerPrefs.SetInt("TotalMoney", GameObject.Find("UIController").GetComponent<MoneyControl>().TotalMoney);                       		
    	
	    	// Every per-character array read in this method needs at least seven entries, or the
	    	// index throws.
	    	for(int i = 0; i<7; i++){
	    		string temp = "AttackUpgradeCount" + i.ToString();
	    		PlayerPrefs.SetInt(temp,GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradeCount[i]);
	    	}
	    	for(int i = 0; i<7; i++){
	    		string temp = "HPUpgradeCount" + i.ToString();
	    		PlayerPrefs.SetInt(temp,GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradeCount[i]);
	    	}
	    	for(int i = 0; i<7; i++){
	    		string temp = "PassiveUpgradeCount" + i.ToString();
	    		PlayerPrefs.SetInt(temp,GameObject.Find("UIController").GetComponent<MoneyControl>().PassiveUpgradeCount[i]);	    		
	    	}
	    	for(int i = 0; i<7; i++){
	    		string temp = "PassiveUpgardeData" + i.ToString();
	    		PlayerPrefs.SetFloat(temp, PassiveUpgardeData[i]);
	    	}	    
	    	// These keys are numbered 1 to 7 while most others here run 0 to 6; LoadGame reads
	    	// them with the same 1-based names.
	    	for(int i = 1; i<8; i++){
	    		string temp = "PlayerBuyList" + i.ToString();
	    		if(PlayerBuyList[i-1] == null){
	    			PlayerPrefs.SetInt(temp , 0);
	    		}
	    		else{
	    			PlayerPrefs.SetInt(temp , 1);
	    		}
	    	}
	    	// Booleans are stored as 1 or 0 because PlayerPrefs has no bool type.
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_1 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_1" , 1);
	    	}
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_1" , 0);
	    	}
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_2 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_2" , 1);
	    	}
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_2" , 0);
	    	}
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_3" , 1);
	    	}
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_3" , 0);
	    	}	    
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_4 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_4" , 1);
	    	}
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_4" , 0);
	    	}
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_5 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_5" , 1);
	    	}     
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_5" , 0);
	    	}
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_6 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_6" , 1);
	    	}
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_6" , 0);
	    	}
	    	if(GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_7 == true ){
	    		PlayerPrefs.SetInt("StatePlayerBuy_7" , 1);
	    	}
	    	else{
	    		PlayerPrefs.SetInt("StatePlayerBuy_7" , 0);
	    	}
	    	for(int i = 0; i<7; i++){
	    		PlayerPrefs.SetInt("AttackUpgradePlusFirst" + i.ToString() , GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradePlusFirst[i]);
	    		PlayerPrefs.SetInt("HPUpgradePlusFirst" + i.ToString() , GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradePlusFirst[i]);
	    	}
	    	// Stores the sprite name each owned-character button shows, so LoadGame can restore
	    	// the button look without knowing the purchase rules.
	    	PlayerPrefs.SetString( "Setting1" , GameObject.Find("Player_1_Setting").GetComponent<UIButton>().normalSprite); //캐릭터 선택창의 상태를 저장
	    	PlayerPrefs.SetString( "Setting2" , GameObject.Find("Player_2_Setting").GetComponent<UIButton>().normalSprite);
	    	PlayerPrefs.SetString( "Setting3" , GameObject.Find("Player_3_Setting").GetComponent<UIButton>().normalSprite);
	    	PlayerPrefs.SetString( "Setting4" , GameObject.Find("Player_4_Setting").GetComponent<UIButton>().normalSprite);
	    	PlayerPrefs.SetString( "Setting5" , GameObject.Find("Player_5_Setting").GetComponent<UIButton>().normalSprite);
	    	PlayerPrefs.SetString( "Setting6" , GameObject.Find("Player_6_Setting").GetComponent<UIButton>().normalSprite);
	    	PlayerPrefs.SetString( "Setting7" , GameObject.Find("Player_7_Setting").GetComponent<UIButton>().normalSprite);

	    	// Stored so the game-over counter survives a scene reload.
	    	PlayerPrefs.SetInt( "nGameOver" , nGameOver);	    	    
	    		    	    
	    	// Each slot is saved as its character number, or 0 when empty. A slot holding prefab
	    	// "H_4" has '4' at name index 2 and is stored as 4; LoadGame maps it back to
	    	// PlayerPrefabList[3].
	    	for(int i = 0; i<7; i++){
	    		if(PlayerSetList[i] == null){
	    			PlayerPrefs.SetInt("PlayerSetList" + i.ToString(), 0);
	    		}
	    		else{
	    			PlayerPrefs.SetInt("PlayerSetList" + i.ToString(), int.Parse(PlayerSetList[i].name[2].ToString())); 
	    		}    		
	    	}
	    	// Saves both level arrays from LevelUpControl; LoadGame needs IndexLevelPoint to
	    	// rebuild slot sprite names.
	    	for(int i = 0; i<7; i++){
	    		PlayerPrefs.SetInt("NowLevelPoint" + i.ToString() , GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[i]); //캐릭터 칸 레벨업의 상태 저장
	    		PlayerPrefs.SetInt("IndexLevelPoint" + i.ToString() , GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i]);
	    	}
	    	
			// Leaderboard posts go through testGPGMenu's static methods with the current floor and
			// kill count.
			testGPGMenu.postHighFloorLeaderboard(FightNowIndex); //플로어 점수판 등록
			
			testGPGMenu.postHighKillLeaderboard(KillNumber); //킬 넘버 점수판 등록
    }    
    // 로드
    void LoadGame(){
    									
    		// Restores the money value only; this method does not update the Money label.
    		GameObject.Find("UIController").GetComponent<MoneyControl>().TotalMoney = PlayerPrefs.GetInt("TotalMoney");                       		
    		    	
	    	for(int i = 0; i<7; i++){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradeCount[i] = PlayerPrefs.GetInt("AttackUpgradeCount" + i.ToString());
	    	}
	    	for(int i = 0; i<7; i++){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradeCount[i] = PlayerPrefs.GetInt("HPUpgradeCount" + i.ToString());
	    	}
	    	for(int i = 0; i<7; i++){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().PassiveUpgradeCount[i] = PlayerPrefs.GetInt("PassiveUpgradeCount" + i.ToString());
	    	}
	    	for(int i = 0; i<7; i++){
	    		string temp = "PassiveUpgardeData" + i.ToString();
	    		PassiveUpgardeData[i] = PlayerPrefs.GetFloat(temp);
	    	}	    
	    	// Ownership is rebuilt from the saved flags, so a 0 here clears even the first
	    	// character that Start marked as owned.
	    	if(PlayerPrefs.GetInt("PlayerBuyList1")==1){
	    		PlayerBuyList[0] = PlayerPrefabList[0];
	    	}
	    	else{
	    		PlayerBuyList[0] = null;
	    	}
	    	if(PlayerPrefs.GetInt("PlayerBuyList2")==1){
	    		PlayerBuyList[1] = PlayerPrefabList[1];
	    	}
	    	else{
	    		PlayerBuyList[1] = null;
	    	}
	    	if(PlayerPrefs.GetInt("PlayerBuyList3")==1){
	    		PlayerBuyList[2] = PlayerPrefabList[2];
	    	}
	    	else{
	    		PlayerBuyList[2] = null;
	    	}
	    	if(PlayerPrefs.GetInt("PlayerBuyList4")==1){
	    		PlayerBuyList[3] = PlayerPrefabList[3];
	    	}
	    	else{
	    		PlayerBuyList[3] = null;
	    	}
	    	if(PlayerPrefs.GetInt("PlayerBuyList5")==1){
	    		PlayerBuyList[4] = PlayerPrefabList[4];
	    	}
	    	else{
	    		PlayerBuyList[4] = null;
	    	}
	    	if(PlayerPrefs.GetInt("PlayerBuyList6")==1){
	    		PlayerBuyList[5] = PlayerPrefabList[5];
	    	}
	    	else{
	    		PlayerBuyList[5] = null;
	    	}
	    	if(PlayerPrefs.GetInt("PlayerBuyList7")==1){
	    		PlayerBuyList[6] = PlayerPrefabList[6];
	    	}
	    	else{
	    		PlayerBuyList[6] = null;
	    	}
	    	    		    	    
	    	// Mirrors the StatePlayerBuy flags SaveGame wrote; 1 means true and anything else
	    	// false.
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_1") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_1 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_1 = false;
	    	}
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_2") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_2 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_2 = false;
	    	}
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_3") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3 = false;
	    	}
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_4") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_4 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_4 = false;
	    	}
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_5") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_5 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_5 = false;
	    	}
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_6") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_6 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_6 = false;
	    	}
	    	if(PlayerPrefs.GetInt("StatePlayerBuy_7") == 1){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_7 = true;
	    	}
	    	else{
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_7 = false;
	    	}
	    	// Restores the sprites of the owned-character buttons from the Setting keys; a missing
	    	// key gives an empty sprite name.
	    	GameObject.Find("Player_1_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting1");
	    	GameObject.Find("Player_2_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting2");
	    	GameObject.Find("Player_2_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting2");
	    	GameObject.Find("Player_2_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting2");
	    	GameObject.Find("Player_2_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting2");
	    	GameObject.Find("Player_3_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting3");
	    	GameObject.Find("Player_3_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting3");
	    	GameObject.Find("Player_4_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting4");
	    	GameObject.Find("Player_4_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting4");
	    	GameObject.Find("Player_5_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting5");
	    	GameObject.Find("Player_5_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting5");
	    	GameObject.Find("Player_6_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting6");
	    	GameObject.Find("Player_6_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting6");
	    	GameObject.Find("Player_7_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting7");
	    	GameObject.Find("Player_7_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting7");

	    	// Restores the game-over counter that NowPlayerNumber increments.
	    	nGameOver = PlayerPrefs.GetInt("nGameOver");	    	    
	    		    	    
	    	// Level points must be restored before the slot loop below, because that loop builds
	    	// sprite names from IndexLevelPoint.
	    	for(int i = 0; i<7; i++){
	    		GameObject.Find("GM").GetComponent<LevelUpControl>().NowLevelPoint[i] = PlayerPrefs.GetInt("NowLevelPoint" + i.ToString());
	    		GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i] = PlayerPrefs.GetInt("IndexLevelPoint" + i.ToString());
	    	}
	    	// A stored 0 empties the slot and shows the empty sprite. A stored n selects
	    	// PlayerPrefabList[n-1] and the sprite "UI_main_H0" + n + "02_" +
	    	// IndexLevelPoint[n-1]; for n = 3 and level 1 that gives "UI_main_H0302_1".
	    	for(int i = 0; i<7; i++){
	    		if(PlayerPrefs.GetInt("PlayerSetList" + i.ToString()) == 0){
	    			PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    			PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
					PlayerSetList[i] = null;  			 
	    		}
	    		else{
		    		PlayerPlaceMenuSprite[i].GetComponent<UISprite>().spriteName = "UI_main_H0"  + PlayerPrefs.GetInt("PlayerSetList" + i.ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[PlayerPrefs.GetInt("PlayerSetList" + i.ToString()) - 1];
		    		PlayerPlaceMenuSprite[i].GetComponent<UIButton>().normalSprite = "UI_main_H0"  + PlayerPrefs.GetInt("PlayerSetList" + i.ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[PlayerPrefs.GetInt("PlayerSetList" + i.ToString()) - 1];

		    		 PlayerSetList[i] = PlayerPrefabList[PlayerPrefs.GetInt("PlayerSetList" + i.ToString())-1]   ;
	    		}
	    	}
	    	// Passes each character's level index to the "H_(i+1)_LevelUp" float on all five
	    	// special-effect animators, so all five must exist in the scene.
	    	for(int i = 0; i<7; i++){    		
	    		GameObject.Find("PlayerSpecialEffect").GetComponent<Animator>().SetFloat("H_" + (i+1).ToString() + "_LevelUp" , GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i]);
	    		GameObject.Find("PlayerSpecialEffect2").GetComponent<Animator>().SetFloat("H_" + (i+1).ToString() + "_LevelUp" , GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i]);
	    		GameObject.Find("PlayerSpecialEffect3").GetComponent<Animator>().SetFloat("H_" + (i+1).ToString() + "_LevelUp" , GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i]);
	    		GameObject.Find("PlayerSpecialEffect4").GetComponent<Animator>().SetFloat("H_" + (i+1).ToString() + "_LevelUp" , GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i]);
	    		GameObject.Find("PlayerSpecialEffect5").GetComponent<Animator>().SetFloat("H_" + (i+1).ToString() + "_LevelUp" , GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[i]);
	    	} 
	    	// Restores the first-upgrade values that SaveGame wrote with the same 0-based keys.
	    	for(int i = 0; i<7; i++){
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradePlusFirst[i] = PlayerPrefs.GetInt("AttackUpgradePlusFirst" + i.ToString());
	    		GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradePlusFirst[i] = PlayerPrefs.GetInt("HPUpgradePlusFirst" + i.ToString());
	    	}    	    
    }
    	
	/// <summary>
	/// Saves when the application quits, so progress reaches PlayerPrefs even without a menu exit.
	/// </summary>
	void OnApplicationQuit () {
		SaveGame();
	}
	
	/// <summary>
	/// Saves first so that the reloaded Stage scene finds FirstGame set and loads this state in
	/// Start.
	/// </summary>
	public void ReGame(){
		SaveGame();
		Application.LoadLevel("Stage");
	}
	/// <summary>
	/// Pauses the game by setting Time.timeScale to 0 and shows the restart confirmation;
	/// Re1FGameCancel is what sets the scale back to 1.
	/// </summary>
	public void Re1FGame(){
			Time.timeScale = 0;
			GameObject[] gos = GameObject.FindGameObjectsWithTag("RegamePopUp");
		
			foreach(GameObject go in gos){
				go.collider.enabled = true;
				go.GetComponent<UISprite>().enabled = true;
			}	
	}
	/// <summary>
	/// Restarts from floor 1 when money covers RegamePrice; otherwise swaps the confirmation for
	/// the not-enough-gold popup and leaves the game paused until cancel.
	/// </summary>
	public void Re1FGameOk(){
		if(GameObject.Find("UIController").GetComponent<MoneyControl>().TotalMoney>= RegamePrice){
									
			// With 1,500,000 money and the default price of 1,000,000, this leaves 500,000, which
			// SaveGame writes on the next line.
			GameObject.Find ("UIController").GetComponent<MoneyControl>().TotalMoney = GameObject.Find ("UIController").GetComponent<MoneyControl>().TotalMoney - RegamePrice;
			
			SaveGame();
			// Written after SaveGame so these values win: the next Start reads ResetFloor 1 and
			// starts from floor 1, and the record floor starts again from 1.
			PlayerPrefs.SetInt("SaveBestFloor",1);
			PlayerPrefs.SetInt("ResetFloor",1);
			Application.LoadLevel("Stage");
		}
		else{
			GameObject[] gos = GameObject.FindGameObjectsWithTag("RegamePopUp");
		
			foreach(GameObject go in gos){
				go.collider.enabled = false;
				go.GetComponent<UISprite>().enabled = false;
			}
				gos = GameObject.FindGameObjectsWithTag("1FLackGoldPopUp");
				foreach(GameObject go in gos){
					go.collider.enabled = true;
					go.GetComponent<UISprite>().enabled = true;
				}
		}	
	}
	/// <summary>
	/// Resumes time and hides both popups, whichever one is showing.
	/// </summary>
	public void Re1FGameCancel(){
		Time.timeScale = 1;
			GameObject[] gos = GameObject.FindGameObjectsWithTag("1FLackGoldPopUp");
		
			foreach(GameObject go in gos){
				go.collider.enabled = false;
				go.GetComponent<UISprite>().enabled = false;
			}
				
				 gos = GameObject.FindGameObjectsWithTag("RegamePopUp");
				foreach(GameObject go in gos){
					go.collider.enabled = false;
					go.GetComponent<UISprite>().enabled = false;
				}
	}
	/// <summary>
	/// Stops music and saves before loading the Main scene.
	/// </summary>
	public void QuitGame(){
	    GameObject.Find("SoundManager").SendMessage("MusicOff");
		SaveGame();
		Application.LoadLevel("Main");
	}

	/// <summary>
	/// Order matters here: the floor is chosen from ResetFloor before any labels are drawn, the
	/// arrays and tile lists are built before anything uses them, and LoadGame runs only after the
	/// defaults are set so saved values replace them.
	/// </summary>
	void Start () {
		AdControl.HideBanner();
	    Time.timeScale = 1;
	    NowGameOver = 0;
	    NowGameOver = PlayerPrefs.GetInt("NowGameOver");
		// ResetFloor is written at refill floors by FloorMovingUp and set to 1 by Re1FGameOk; when
		// it is 0 or missing, FightNowIndex keeps its inspector value.
		if(PlayerPrefs.GetInt("ResetFloor")>0){
			FightNowIndex = PlayerPrefs.GetInt("ResetFloor");
			GameObject.Find("GM").GetComponent<MonsterControl>().FightNowIndex = FightNowIndex;
		}
		
	    // New arrays replace any inspector contents, so slots and ownership come only from the
	    // defaults below or from LoadGame.
	    PlayerSetList = new GameObject[7]; 
		PlayerBuyList = new GameObject[7];
		
		FloorList = new List<GameObject>();
		BackGroundFloor = new List<GameObject>();
		
		oldFloor = new float[7];
		oldFloor2 = new float[7];
		oldBackGroundFloor = new float[7];
		oldBackGroundFloor2 = new float[7];


		// Default state: the first character fills slot 0 and is owned, and the spawn cursor
		// starts at slot 0.
		PlayerSetList[0] = PlayerPrefabList[0];
		PlayerSetListCount = 0;
		PlayerBuyList[0] = PlayerPrefabList[0];

		GameObject.Find("GM").SendMessage("ReadyOrder");
	   

		// The tiles are collected in name order, so Floor0 must be the lowest and Floor6 the
		// highest in the scene; the moving coroutines depend on that order.
		FloorList.Add (GameObject.Find("Floor0"));									
		FloorList.Add (GameObject.Find("Floor1"));
		FloorList.Add (GameObject.Find("Floor2"));
		FloorList.Add (GameObject.Find("Floor3"));
		FloorList.Add (GameObject.Find("Floor4"));
		FloorList.Add (GameObject.Find("Floor5"));
		FloorList.Add (GameObject.Find("Floor6"));
		
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor0"));									
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor1"));
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor2"));
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor3"));
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor4"));
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor5"));
		BackGroundFloor.Add (GameObject.Find("BackGroundFloor6"));


		// Tile k shows floor f = FightNowIndex - 3 + k, with background "Floor/F_" + (f % 25) and
		// F_25 when the remainder is 0. At FightNowIndex 26, tile 0 shows 23 with F_23 and tile 3
		// shows 26 with F_1. For f below 0 the C# remainder is negative, so neither branch runs
		// and that tile keeps its label and sprite.
		if(((FightNowIndex-3)%25) >0){
			FloorList[0].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex-3).ToString() + "F";
			BackGroundFloor[0].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex-3)%25).ToString());
		}
		else if(((FightNowIndex-3)%25) ==0){
			// Reached for f = 0 as well as for 25, 50 and so on; the FightNowIndex > 3 test keeps
			// tile sprites unchanged for floor 0 near the start, while the label still reads "0F".
			FloorList[0].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex-3).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[0].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		
		if(((FightNowIndex-2)%25) >0){
			FloorList[1].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex-2).ToString() + "F";
			BackGroundFloor[1].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex-2)%25).ToString());
		}
		else if(((FightNowIndex-2)%25) ==0){
			FloorList[1].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex-2).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[1].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		
		if(((FightNowIndex-1)%25) >0){
			FloorList[2].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex-1).ToString() + "F";
			BackGroundFloor[2].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex-1)%25).ToString());
		}
		else if(((FightNowIndex-1)%25) ==0){
			FloorList[2].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex-1).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[2].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		if((FightNowIndex%25) >0){
			BackGroundFloor[3].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + (FightNowIndex%25).ToString());
			FloorList[3].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex).ToString() + "F";
		}
		else if((FightNowIndex%25) ==0){
			FloorList[3].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[3].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		if(((FightNowIndex+1)%25) >0){
			BackGroundFloor[4].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex+1)%25).ToString());
			FloorList[4].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex+1).ToString() + "F";
		}
		else if(((FightNowIndex+1)%25) ==0){
			FloorList[4].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex+1).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[4].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		if(((FightNowIndex+2)%25) >0){
			BackGroundFloor[5].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex+2)%25).ToString());
			FloorList[5].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex+2).ToString() + "F";
		}
		else if(((FightNowIndex+2)%25) ==0){
			FloorList[5].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex+2).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[5].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		if(((FightNowIndex+3)%25) >0){
			BackGroundFloor[6].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex+3)%25).ToString());
			FloorList[6].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex+3).ToString() + "F";
		}
		else if(((FightNowIndex+3)%25) ==0){
			FloorList[6].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex+3).ToString() + "F";
			if(FightNowIndex>3){
			BackGroundFloor[6].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
		}
		
		
	    GameObject.Find("KillNumber").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<PlayerControl>().KillNumber.ToString();
	    
		// FirstGame is 0 on a fresh install, so only the first purchase flag and the stored money
		// are set up; it is then always written as 1, so every later Start loads the save.
		if(PlayerPrefs.GetInt("FirstGame") == 1){
			LoadGame();
		}
		else if(PlayerPrefs.GetInt("FirstGame") == 0){		
			PlayerPrefs.SetInt("StatePlayerBuy_1" , 1);		
			GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_1 = true;
			GameObject.Find("UIController").GetComponent<MoneyControl>().TotalMoney = PlayerPrefs.GetInt("TotalMoney");                       		
			// Formats with thousands separators, for example 1234567 shows as 1,234,567.
			GameObject.Find("Money").GetComponent<UILabel>().text = GameObject.Find("UIController").GetComponent<MoneyControl>().TotalMoney.ToString("#,##0");
		}
		PlayerPrefs.SetInt("FirstGame" , 1);
		
		// A saved record of 0 or none leaves the inspector value.
		if(PlayerPrefs.GetInt("SaveBestFloor") >0){
	    	SaveBestFloor = PlayerPrefs.GetInt("SaveBestFloor");
		}
	    
	    // Lives and production go back to their first values on every scene load; they are not
	    // part of the save.
	    NowLifeCapacity = FirstLifeCapacity;
		NowProduceCapacity = FirstProduceCapacity;

	    GameObject.Find("NowLifeCapacity").GetComponent<UILabel>().text = NowLifeCapacity.ToString();

		 // When the third character is owned, its purchase state and button sprite are applied
		 // again, it is added to PlayerBuyList and its achievement is posted on every Start.
		 if(PlayerPrefs.GetInt("PlayerBuyList3") == 1){
			if(PlayerPrefs.GetInt("StatePlayerBuy_3") == 1){
			GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3 = true;
			}
			else{
			GameObject.Find("UIController").GetComponent<MoneyControl>().StatePlayerBuy_3 = false;
			}
			GameObject.Find("Player_3_Setting").GetComponent<UIButton>().normalSprite = PlayerPrefs.GetString("Setting3");
	    	GameObject.Find("Player_3_Setting").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("Setting3");
			BuyPlayer3();
			
			testGPGMenu.postAchievement("ElfPurchaseAchievement");
		}
		
		GameObject.Find("SoundManager").SendMessage("FirstMusicPlay");		
	}
	
	public void cloudloadtest(){			      
	}
	
	// Update is called once per frame
	void Update () {					
		// Attempted every frame while any spawn budget remains; PlayerMaker returns without
		// spawning until IsInsert reports room and enough time has passed.
		if(NowProduceCapacity >0 || DeleteProduceCapacity>0){
			if(StateMakingPlayer == 1 ){
				PlayerMaker();
			}			
		}
		if(StateFloorMovingDown == 1){
			FloorMovingDown();
		}
	}
	bool CheckNoPlayer(int InputNum){
		
		for( int i = InputNum+1 ; i< PlayerSetList.Length ; i++){
			if(!(PlayerSetList[i] == null)){
				return false;
			}
		}		
		return true;
	}
			
	/// <summary>
	/// Chooses one spawn rule per frame in this order: floor 1 or the NowGameOver case, then the
	/// two StateCheckLose cases, then floor 2, then odd and even floors above 1. For example, on
	/// floor 4 with StateCheckLose 0 the last branch spawns at PlayerLeftDownPool with
	/// FloorNowIndex 3.
	/// </summary>
	void PlayerMaker(){

		
		// Floor 1, or an odd floor right after loading a save, spawns on the current floor at
		// PlayerLeftPool.
		if(FightNowIndex == 1 || ((NowGameOver == 1 )&& ((FightNowIndex % 2) == 1))){
			if(IsInsert(1) == 1){
				    
				// Moves the cursor to the next filled slot. With slots [A, empty, empty, B, empty,
				// empty, empty] and cursor 1 it stops at 3; from cursor 4 it reaches index 6 still
				// empty and resets to 0. If slot 0 is empty after a reset, nothing spawns this
				// frame.
				if( PlayerSetListCount == PlayerSetList.Length){ //배치해야 할 캐릭터가 중간에 비어있을 경우 걍 처음으로 돌려줌 
					PlayerSetListCount = 0;
				}
				for(int i = 0 ; PlayerSetListCount + i < PlayerSetList.Length ; i ++){
					if(!(PlayerSetList[PlayerSetListCount + i] == null)){
						PlayerSetListCount = PlayerSetListCount + i;
						break;
					}
					if(PlayerSetListCount + i == PlayerSetList.Length-1){
						PlayerSetListCount = 0;
						break;
					}
				}
				
				if(!(PlayerSetList[PlayerSetListCount] == null)){
										
					// The clone goes to the spawn point after creation, since it is first
					// instantiated at the origin.
					GameObject PlayerMakingTemp = Instantiate(PlayerSetList[PlayerSetListCount],Vector3.zero,Quaternion.identity) as GameObject;					
					PlayerMakingTemp.transform.position = PlayerLeftPool.transform.position;
					
					// FloorNowIndex records which floor the clone belongs to; every floor test in
					// this class compares it with FightNowIndex.
					if(FightNowIndex == 1 ){
						PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = 1;
					}
					else{
							PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = FightNowIndex;
						
					}
					// Renaming drops the "(Clone)" suffix Unity adds, so PassiveCheck can
					// recognise the character by exact names like "H_2".
					PlayerMakingTemp.name = PlayerSetList[PlayerSetListCount].name;
					// Passives are recomputed after every spawn, so icons and stats follow the
					// current mix of characters.
					PassiveCheck();					
					PlayerSetListCount = PlayerSetListCount + 1;
					// Credits from destroyed players are used first; only when none remain does a
					// spawn use up the production budget.
					if(DeleteProduceCapacity == 0){
						NowProduceCapacity = NowProduceCapacity-1 ;
					}
					else{
						DeleteProduceCapacity = DeleteProduceCapacity-1;
					}
				}
			}
																	
		}
		else if((StateCheckLose == 1) && ((FightNowIndex % 2) == 0)){
			// After a lost floor, even floors spawn on the current floor from PlayerRightPool once
			// IsInsert(5) finds room near the PlayerRight marker.
			if(IsInsert(5) == 1){
				if( PlayerSetListCount == PlayerSetList.Length){ //배치해야 할 캐릭터가 중간에 비어있을 경우 걍 처음으로 돌려줌 
					PlayerSetListCount = 0;
				}
				for(int i = 0 ; PlayerSetListCount + i < PlayerSetList.Length ; i ++){
					if(!(PlayerSetList[PlayerSetListCount + i] == null)){
						PlayerSetListCount = PlayerSetListCount + i;
						break;
					}
					if(PlayerSetListCount + i == PlayerSetList.Length-1){
						PlayerSetListCount = 0;
						break;
					}
				}
				
				if(!(PlayerSetList[PlayerSetListCount] == null)){				
					GameObject PlayerMakingTemp = Instantiate(PlayerSetList[PlayerSetListCount],Vector3.zero,Quaternion.identity) as GameObject;
					PlayerMakingTemp.transform.position = PlayerRightPool.transform.position;					
					if(FightNowIndex == 1 ){
						PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = 1;
					}
					else{
						PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = FightNowIndex;
					}
					PlayerMakingTemp.name = PlayerSetList[PlayerSetListCount].name;
					PassiveCheck();
					PlayerSetListCount = PlayerSetListCount + 1;
					if(DeleteProduceCapacity == 0){
						NowProduceCapacity = NowProduceCapacity-1; 
					}
					else{
						DeleteProduceCapacity = DeleteProduceCapacity-1;
					}
				}
			}
		}

		else if((StateCheckLose == 1) && ((FightNowIndex % 2) == 1)){
		
			// After a lost floor, odd floors spawn on the current floor from PlayerLeftPool,
			// checked against the PlayerLeft marker.
			if(IsInsert(6) == 1){
							if( PlayerSetListCount == PlayerSetList.Length){ //배치해야 할 캐릭터가 중간에 비어있을 경우 걍 처음으로 돌려줌 
					PlayerSetListCount = 0;
				}
				for(int i = 0 ; PlayerSetListCount + i < PlayerSetList.Length ; i ++){
					if(!(PlayerSetList[PlayerSetListCount + i] == null)){
						PlayerSetListCount = PlayerSetListCount + i;
						break;
					}
					if(PlayerSetListCount + i == PlayerSetList.Length-1){
						PlayerSetListCount = 0;
						break;
					}
				}

				if(!(PlayerSetList[PlayerSetListCount] == null)){
				
					GameObject PlayerMakingTemp = Instantiate(PlayerSetList[PlayerSetListCount],Vector3.zero,Quaternion.identity) as GameObject;				
					PlayerMakingTemp.transform.position = PlayerLeftPool.transform.position;						
					if(FightNowIndex == 1 ){
						PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = 1;
					}
					else{
							PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = FightNowIndex;						
					}
					PlayerMakingTemp.name = PlayerSetList[PlayerSetListCount].name;
					PassiveCheck();
					PlayerSetListCount = PlayerSetListCount + 1;
					if(DeleteProduceCapacity == 0){
						NowProduceCapacity = NowProduceCapacity-1;
					}
					else{
						DeleteProduceCapacity = DeleteProduceCapacity-1;
					}							
				}
			}
		}
		
		else if(FightNowIndex == 2 ){
			// On floor 2 the clones go to the floor below, number 1, from the lower-left pool;
			// this branch also ends the NowGameOver state.
			NowGameOver = 0;
			if(IsInsert(2) == 1){
				if( PlayerSetListCount == PlayerSetList.Length){ //배치해야 할 캐릭터가 중간에 비어있을 경우 걍 처음으로 돌려줌 
					PlayerSetListCount = 0;
				}
				for(int i = 0 ; PlayerSetListCount + i < PlayerSetList.Length ; i ++){
					if(!(PlayerSetList[PlayerSetListCount + i] == null)){
						PlayerSetListCount = PlayerSetListCount + i;
						break;
					}
					if(PlayerSetListCount + i == PlayerSetList.Length-1){
						PlayerSetListCount = 0;
						break;
					}
				}
				
				if(!(PlayerSetList[PlayerSetListCount] == null)){					
					GameObject PlayerMakingTemp = Instantiate(PlayerSetList[PlayerSetListCount],Vector3.zero,Quaternion.identity) as GameObject;	
					PlayerMakingTemp.transform.position = PlayerLeftDownPool.transform.position;
					PlayerMakingTemp.name = PlayerSetList[PlayerSetListCount].name;
					PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = 1;
					PassiveCheck();
					PlayerSetListCount = PlayerSetListCount + 1;
					if(DeleteProduceCapacity == 0){
						NowProduceCapacity = NowProduceCapacity-1;
					}
					else{
						DeleteProduceCapacity = DeleteProduceCapacity-1;
					}		
				}
				}
		}

		
		else if(FightNowIndex > 1 && ((FightNowIndex % 2) == 1)){
			// Odd floors above 1 spawn on the floor below from the lower-right pool, tagged
			// FightNowIndex - 1.
			if(IsInsert(3) == 1){
				if( PlayerSetListCount == PlayerSetList.Length){ //배치해야 할 캐릭터가 중간에 비어있을 경우 걍 처음으로 돌려줌 
					PlayerSetListCount = 0;
				}
				for(int i = 0 ; PlayerSetListCount + i < PlayerSetList.Length ; i ++){
					if(!(PlayerSetList[PlayerSetListCount + i] == null)){
						PlayerSetListCount = PlayerSetListCount + i;
						break;
					}
					if(PlayerSetListCount + i == PlayerSetList.Length-1){
						PlayerSetListCount = 0;
						break;
					}
				}

				if(!(PlayerSetList[PlayerSetListCount] == null)){				
					GameObject PlayerMakingTemp = Instantiate(PlayerSetList[PlayerSetListCount],Vector3.zero,Quaternion.identity) as GameObject;	
					PlayerMakingTemp.transform.position = PlayerRightDownPool.transform.position;
					PlayerMakingTemp.name = PlayerSetList[PlayerSetListCount].name;
					PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = FightNowIndex-1;
					PassiveCheck();
					PlayerSetListCount = PlayerSetListCount + 1;					
					if(DeleteProduceCapacity == 0){
						NowProduceCapacity = NowProduceCapacity-1;
					}
					else{
						DeleteProduceCapacity = DeleteProduceCapacity-1;
					}																				
				}
			}
		}
		
		else if(FightNowIndex > 1 && ((FightNowIndex % 2) == 0)){
			// Even floors above 2 spawn on the floor below from the lower-left pool and clear
			// NowGameOver.
			NowGameOver = 0;
			if(IsInsert(4) == 1){
				if( PlayerSetListCount == PlayerSetList.Length){ //배치해야 할 캐릭터가 중간에 비어있을 경우 걍 처음으로 돌려줌 
					PlayerSetListCount = 0;
				}
				for(int i = 0 ; PlayerSetListCount + i < PlayerSetList.Length ; i ++){
					if(!(PlayerSetList[PlayerSetListCount + i] == null)){
						PlayerSetListCount = PlayerSetListCount + i;
						break;
					}
					if(PlayerSetListCount + i == PlayerSetList.Length-1){
						PlayerSetListCount = 0;
						break;
					}
				}
				
				if(!(PlayerSetList[PlayerSetListCount] == null)){				
					GameObject PlayerMakingTemp = Instantiate(PlayerSetList[PlayerSetListCount],Vector3.zero,Quaternion.identity) as GameObject;
					PlayerMakingTemp.transform.position = PlayerLeftDownPool.transform.position;
					PlayerMakingTemp.name = PlayerSetList[PlayerSetListCount].name;					
					PlayerMakingTemp.GetComponent<PlayerMove>().FloorNowIndex = FightNowIndex-1;					
					PassiveCheck();
					PlayerSetListCount = PlayerSetListCount + 1;
					if(DeleteProduceCapacity == 0){
						NowProduceCapacity = NowProduceCapacity-1;
					}
					else{
						DeleteProduceCapacity = DeleteProduceCapacity-1;
					}				
				}
			}
		}
	}

	
	/// <summary>
	/// Returns 1 and stamps OldTime when no player on the checked floor is within PlayerSpace of
	/// the marker and 0.5 seconds have passed; otherwise -1. Directions 1, 5 and 6 check the
	/// current floor, 2, 3 and 4 the floor below. The time test sits inside the loop, so when no
	/// player is on that floor the call succeeds at once.
	/// </summary>
	int IsInsert(int dir){
	    GameObject[] gos;
		if(dir == 1){      
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex == go.GetComponent<PlayerMove>().FloorNowIndex){
					// For left-side markers a player blocks while its x is less than marker x +
					// PlayerSpace. With the marker at 0 and PlayerSpace 0.5, a player at 0.3 gives
					// 0 - 0.3 = -0.3 > -0.5 and blocks, while one at 0.7 gives -0.7 and does not.
					if((GameObject.Find("PlayerLeft").transform.position.x - go.transform.position.x > -1 * PlayerSpace) || (Time.time - OldTime < 0.5f))
					{	return -1;}				
				}
			}	
				OldTime = Time.time;
				return 1;										
		}		
		else if(dir ==2){
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex - 1 == go.GetComponent<PlayerMove>().FloorNowIndex){
					if((GameObject.Find("PlayerLeftDown").transform.position.x - go.transform.position.x > -1 * PlayerSpace)|| (Time.time - OldTime < 0.5f))
					{return -1;}				
				}
			}
				OldTime = Time.time;
				return 1;								
		}
		
		else if(dir ==3){
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex - 1 == go.GetComponent<PlayerMove>().FloorNowIndex){
					// Right-side markers are tested the other way: a player blocks while its x is
					// greater than marker x - PlayerSpace, since players from this side walk to
					// the left.
					if((GameObject.Find("PlayerRight").transform.position.x - go.transform.position.x < PlayerSpace) || (Time.time - OldTime < 0.5f))
					{return -1;}				
				}
			}
				OldTime = Time.time;
				return 1;
		}
		else if(dir ==4){
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex - 1 == go.GetComponent<PlayerMove>().FloorNowIndex){
					if((GameObject.Find("PlayerLeftDown").transform.position.x - go.transform.position.x > -1 * PlayerSpace) || (Time.time - OldTime < 0.5f))
					{return -1;}				
				}
			}
				OldTime = Time.time;
				return 1;			
		}
		else if(dir ==5){
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex == go.GetComponent<PlayerMove>().FloorNowIndex){
					if((GameObject.Find("PlayerRight").transform.position.x - go.transform.position.x < PlayerSpace) || (Time.time - OldTime < 0.5f))
					{return -1;}				
				}
			}
				OldTime = Time.time;
				return 1;
		}
		else if(dir ==6){
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex == go.GetComponent<PlayerMove>().FloorNowIndex){
					if((GameObject.Find("PlayerLeft").transform.position.x - go.transform.position.x > -1 * PlayerSpace) || (Time.time - OldTime < 0.5f))
					{return -1;}				
				}
			}
				OldTime = Time.time;
				return 1;
		}
		else
		{return -1;}

	}
	
	/// <summary>
	/// Sends SpecialAni to one player only: the first one found with StateFront 1. The search order
	/// of FindGameObjectsWithTag is not defined, so which one is picked is not fixed when several
	/// qualify.
	/// </summary>
	void PlayerSpecialBash(){
	
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("PlayerTag");
		foreach(GameObject go in gos){
			if(go.GetComponent<PlayerMove>().StateFront == 1){
			go.SendMessage("SpecialAni");				
			return;
			}
		}
		return;
	
	}
	
	/// <summary>
	/// Counts each character by name among players whose floor is at most one below the current
	/// floor. Present characters turn on their icon and apply the upgraded value, absent ones turn
	/// it off and apply the default. For example two "H_2" clones set PlayerCriDamage to
	/// PassiveUpgardeData[1] on every player.
	/// </summary>
	void PassiveCheck(){
		GameObject[] gos;
		int[] PassiveCheck = new int[7];		
		
		gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				// The difference is negative for players above the current floor, so they are
				// counted too; only players two or more floors below are left out.
				if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex <2 ){
					if(go.name == "H_1" ){
						PassiveCheck[0] ++;
					}
					else if(go.name == "H_2" ){
						PassiveCheck[1] ++;
					}
					else if(go.name == "H_3" ){
						PassiveCheck[2] ++;
					}
					else if(go.name == "H_4" ){
						PassiveCheck[3] ++;
					}
					else if(go.name == "H_5" ){
						PassiveCheck[4] ++;
					}
					else if(go.name == "H_6" ){
						PassiveCheck[5] ++;
					}
					else if(go.name == "H_7" ){
						PassiveCheck[6] ++;
					}
				}  
			}
	
		for(int i = 0 ; i < PassiveCheck.Length ; i++){
			
			if(PassiveCheck[i]>0){
				PassiveIcon[i].GetComponent<UISprite>().enabled = true;
				
				// Index 0 to 4 write fields on every tagged player, wherever it is; index 2 sets
				// MoneyControl.PassiveMoney instead.
				if(i ==0){
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){						
						go.GetComponent<PlayerMove>().PlayerMiss = PassiveUpgardeData[0];
					}
				}
				
				else if(i == 1){
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){				
						go.GetComponent<PlayerMove>().PlayerCriDamage = PassiveUpgardeData[1];
					}
				}
								
				else if(i == 2){					
						GameObject.Find("UIController").GetComponent<MoneyControl>().PassiveMoney = PassiveUpgardeData[2];					
				}
				
				else if(i == 3){						
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){
						go.GetComponent<PlayerMove>().PlayerSpecialDamage = PassiveUpgardeData[3];
					}
				}
				
				else if(i == 4){				
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){					
						go.GetComponent<PlayerMove>().PlayerCriPro = PassiveUpgardeData[4];
					}
				}
			
				else if(i == 5){
					// Indexes 5 and 6 reach monsters through SendMessage, so each monster must
					// have a receiver for these messages or Unity logs an error.
					gos = GameObject.FindGameObjectsWithTag("MonsterTag");
					foreach(GameObject go in gos){
						go.SendMessage("MonsterHPPassive", PassiveUpgardeData[5]);
					}
				}
				
				else if(i == 6){
					gos = GameObject.FindGameObjectsWithTag("MonsterTag");
					foreach(GameObject go in gos){						
						go.SendMessage("MonsterAttackPassive", PassiveUpgardeData[6]);
					}
				}				
			}
			
			else if(PassiveCheck[i]<1){
				PassiveIcon[i].GetComponent<UISprite>().enabled = false;
				
				if(i ==0){
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){						
						go.GetComponent<PlayerMove>().PlayerMiss = PassiveDefaultData[0];
					}
				}
				
				else if(i == 1){
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){				
						go.GetComponent<PlayerMove>().PlayerCriDamage = PassiveDefaultData[1];
					}
				}
								
				else if(i == 2){					
						GameObject.Find("UIController").GetComponent<MoneyControl>().PassiveMoney = PassiveDefaultData[2];					
				}
				
				else if(i == 3){						
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){
						go.GetComponent<PlayerMove>().PlayerSpecialDamage = PassiveDefaultData[3];
					}
				}
				
				else if(i == 4){				
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					foreach(GameObject go in gos){					
						go.GetComponent<PlayerMove>().PlayerCriPro = PassiveDefaultData[4];
					}
				}
			
				else if(i == 5){
					gos = GameObject.FindGameObjectsWithTag("MonsterTag");
					foreach(GameObject go in gos){
						go.SendMessage("MonsterHPPassive", PassiveDefaultData[5]);
					}
				}
				
				else if(i == 6){
					gos = GameObject.FindGameObjectsWithTag("MonsterTag");
					foreach(GameObject go in gos){						
						go.SendMessage("MonsterAttackPassive", PassiveDefaultData[6]);
					}
				}				
			}
		}
	}
	
	/// <summary>
	/// Entry point for a won floor: stops spawning, sets StateCheckLose to 0, halts players on the
	/// current floor and below, tells GM to stop labels and kill all monsters, then starts
	/// FloorMovingUp.
	/// </summary>
	void PlayerFloorClear(){
	
		GameObject.Find("GM").SendMessage("StopText");
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "FloorUP");
		
		PlayerMakeStop();
		StateCheckLose = 0;		
		
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){	
				if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex < 2){				
					go.SendMessage("PlayerStopRay");
					go.SendMessage("PlayerStop");
				}
			}
			
		GameObject.Find("GM").SendMessage("LabelStop");
		GameObject.Find("GM").SendMessage("MonsterAllDie");
		
		StartCoroutine("FloorMovingUp");
	}
	
	/// <summary>
	/// Slides everything down for two seconds, snaps the tiles to exact offsets, moves up one
	/// floor, recycles the lowest tile to the top, removes players left behind, refills life at
	/// UnitFloor boundaries, may play the ending, then restarts monsters and spawning and saves.
	/// </summary>
	IEnumerator FloorMovingUp(){
					
			for(int i = 0 ; i < FloorList.Count ; i++){
					oldFloor[i] = FloorList[i].transform.localPosition.y;
					oldBackGroundFloor[i] = BackGroundFloor[i].transform.localPosition.y;
					// Velocities of 0.3 units per second for two seconds move about 0.6, matching
					// the background step snapped below; the floor tiles are then corrected to
					// exactly 215 in their own local units.
					FloorList[i].rigidbody.velocity = new Vector3(0,-0.3f,0);
					BackGroundFloor[i].rigidbody.velocity = new Vector3(0,-0.3f,0);															
			}
			GameObject.Find("FloorPanel").GetComponent<UIPanel>().widgetsAreStatic = false; //움직임 잠시 멈추게 하는 핵심

			GameObject[] gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){			
				go.rigidbody.velocity = new Vector3(0,-0.3f,0);
			}
					
			// Shifts the last-spawn stamp by the slide's two seconds, so IsInsert's 0.5 second gap
			// counts as if the last spawn came after the move.
			OldTime = OldTime + 2;
			GameObject.Find("PlayerRightClear").rigidbody.velocity = new Vector3(0,-0.3f,0);
			GameObject.Find("PlayerLeftClear").rigidbody.velocity = new Vector3(0,-0.3f,0);
		
			yield return new WaitForSeconds(2);
			
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){			
				// Players are only stopped here; unlike the tiles, they are not snapped to an
				// exact position.
				go.rigidbody.velocity = new Vector3(0,0,0);
			}
			GameObject.Find("PlayerRightClear").rigidbody.velocity = new Vector3(0,0,0);
			GameObject.Find("PlayerLeftClear").rigidbody.velocity = new Vector3(0,0,0);
			for(int i = 0 ; i < FloorList.Count ; i++){
					FloorList[i].rigidbody.velocity = new Vector3(0,0,0);
					BackGroundFloor[i].rigidbody.velocity = new Vector3(0,0,0);
					FloorList[i].transform.localPosition =  new Vector3(FloorList[i].transform.localPosition.x, oldFloor[i] - 215, FloorList[i].transform.localPosition.z);													
					BackGroundFloor[i].transform.localPosition =  new Vector3(BackGroundFloor[i].transform.localPosition.x, oldBackGroundFloor[i]- 0.6f , BackGroundFloor[i].transform.localPosition.z);											
			}
			// Both floor counters must go up together.
			FightNowIndex = FightNowIndex + 1;
			GameObject.Find("GM").GetComponent<MonsterControl>().FightNowIndex ++;
						

			// Flipping the x scale mirrors the motion effect on every floor change, and special
			// effects face 180 degrees on even floors, matching the side players walk on.
			GameObject.Find("PlayerMotionEffect").transform.localScale = new Vector3(GameObject.Find("PlayerMotionEffect").transform.localScale.x * -1, GameObject.Find("PlayerMotionEffect").transform.localScale.y, GameObject.Find("PlayerMotionEffect").transform.localScale.z);
			GameObject[] arr = GameObject.FindGameObjectsWithTag("SpecialEffect");
			foreach(GameObject go in arr){
				if(FightNowIndex % 2 == 0)	{
				go.transform.rotation = Quaternion.Euler(0,180,0);
				}
				else{				
				go.transform.rotation = Quaternion.Euler(0,0,0);
				}
			}
							
			// Moves the lowest tile one step above the highest one and relabels it FightNowIndex +
			// 3. Going from floor 10 to 11, tiles 7 to 13 become 8 to 14 and the tile that showed
			// 7 now shows 14.
			FloorList[0].transform.localPosition = new Vector3(FloorList[6].transform.localPosition.x, FloorList[6].transform.localPosition.y+215 , FloorList[6].transform.localPosition.z);
			BackGroundFloor[0].transform.localPosition = new Vector3(BackGroundFloor[6].transform.localPosition.x, BackGroundFloor[6].transform.localPosition.y+ 0.6f , BackGroundFloor[6].transform.localPosition.z);
			if(((FightNowIndex + 3) % 25) == 0){
				BackGroundFloor[0].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
			else{
				BackGroundFloor[0].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex + 3)%25).ToString());
			}
			
			FloorList[0].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex + 3).ToString() + "F";
			// Rotating the lists moves the recycled tile to the end, so FloorList[k] again shows
			// floor FightNowIndex - 3 + k.
			TempObj = FloorList[0]; // 아래에서 세번째 줄의 위치로 바닥 옮겨주기
			FloorList.RemoveAt(0);
			FloorList.Add(TempObj);
			GameObject replaceObj = BackGroundFloor[0];
			BackGroundFloor.RemoveAt(0);
			BackGroundFloor.Add(replaceObj);
			
			GameObject[] temp = GameObject.FindGameObjectsWithTag("PlayerTag");
			// Counted before the players below are removed, so every tagged player, including
			// those about to go, is taken off the refilled production budget.
			int tempsize = temp.Length;

			foreach(GameObject go in temp){
				// Players two or more floors below the new floor are removed; on floor 11 that is
				// floor 9 and lower, and each one adds a spawn credit.
				if(FightNowIndex - 1> go.GetComponent<PlayerMove>().FloorNowIndex ){
					go.SendMessage("DestoryMe2");
					DeleteProduceCapacity = DeleteProduceCapacity + 1;
				}
			}
			if(FightNowIndex % UnitFloor == 1) {
				// Adds PlusLifeCapacity while the result stays at most 99, otherwise stops at 99.
				// With 95 lives and a step of 10, 4 > 9 fails, so the second branch sets 99.
				if((99 - NowLifeCapacity) > (PlusLifeCapacity - 1) ){
					NowLifeCapacity = NowLifeCapacity + PlusLifeCapacity;
					GameObject.Find("NowLifeCapacity").GetComponent<UILabel>().text = NowLifeCapacity.ToString();				
				}
				else if((99 - NowLifeCapacity) < (PlusLifeCapacity) ){
				NowLifeCapacity = NowLifeCapacity + (99- NowLifeCapacity);
				GameObject.Find("NowLifeCapacity").GetComponent<UILabel>().text = NowLifeCapacity.ToString();
				}
				// Production becomes lives minus players counted earlier; with 20 lives and 12
				// tagged players, 8 spawns are allowed.
				NowProduceCapacity = NowLifeCapacity - (tempsize) ;

				// Lets the next Start resume from this floor instead of floor 1.
				PlayerPrefs.SetInt("ResetFloor", FightNowIndex);	
			}		

			// The first ending plays only on floor 26, and only as a new record, since 26 is the
			// one value that leaves remainder 1 and lies between 1 and 30.
			if(((FightNowIndex % 25) == 1) && (FightNowIndex>1) && (FightNowIndex <30) && (SaveBestFloor < FightNowIndex)){
				AdControl.ShowBanner();
				GameObject.Find("EndingAnimation").SendMessage("EndingStart");
				GameObject.Find("SoundManager").SendMessage("MusicOff");
				GameObject.Find("SoundManager").SendMessage("SoundPlay", "S_Ending");
				GameObject.Find("LightAnimation").GetComponent<Animator>().SetBool("LightAni" , true);
				GameObject.Find("CardAnimation").GetComponent<Animator>().SetBool("CardAni" , true);
				// These waits use scaled time, so timeScale is set to 0 only after them; the rest
				// of the coroutine has no more yields and still runs in the same frame.
				yield return new WaitForSeconds (2.5f);
				GameObject.Find("CardResult").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Card/" + GameObject.Find("PrincessController").GetComponent<PrincessControl>().CalculatePrincess(FightNowIndex-1));
				GameObject.Find("CardResult").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("CardAnimation").GetComponent<Animator>().SetBool("CardAni" , false);
				yield return new WaitForSeconds (4f);
				GameObject.Find("CardResult").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("LightAnimation").GetComponent<Animator>().SetBool("LightAni" , false);
				GameObject.Find("EndingAnimation").SendMessage("EndingEnd");
				GameObject.Find("SoundManager").SendMessage("EndingStop");
				GameObject.Find("EndingAnimation").SendMessage("EndingEnd");
				GameObject.Find("SoundManager").SendMessage("MusicPlay");
				// Pauses the game behind the clear text until it is closed elsewhere.
				Time.timeScale = 0;
				GameObject.Find("Background_Black").GetComponent<UISprite>().enabled = true;
				GameObject.Find("ClearText").GetComponent<UISprite>().enabled = true;
				GameObject.Find("ClearText").collider.enabled = true;
			
			}
			else if(((FightNowIndex%25) == 1) && (FightNowIndex>40) && (SaveBestFloor < FightNowIndex)){
				AdControl.ShowBanner();
				GameObject.Find("EndingAnimation").SendMessage("EndingStart");				
				GameObject.Find("SoundManager").SendMessage("MusicOff");
				GameObject.Find("SoundManager").SendMessage("SoundPlay","S_Ending");
				GameObject.Find("LightAnimation").GetComponent<Animator>().SetBool("LightAni" , true);
				GameObject.Find("CardAnimation").GetComponent<Animator>().SetBool("CardAni" , true);
				yield return new WaitForSeconds (2.5f);
				GameObject.Find("CardResult").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Card/" + GameObject.Find("PrincessController").GetComponent<PrincessControl>().CalculatePrincess(FightNowIndex-1));
				GameObject.Find("CardResult").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("CardAnimation").GetComponent<Animator>().SetBool("CardAni" , false);
				yield return new WaitForSeconds (4f);
				GameObject.Find("CardResult").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("LightAnimation").GetComponent<Animator>().SetBool("LightAni" , false);
				GameObject.Find("EndingAnimation").SendMessage("EndingEnd");
				GameObject.Find("SoundManager").SendMessage("EndingStop");
				GameObject.Find("EndingAnimation").SendMessage("EndingEnd");
				GameObject.Find("SoundManager").SendMessage("MusicPlay");
				Time.timeScale = 0;
				GameObject.Find("Background_Black").GetComponent<UISprite>().enabled = true;
				
				// FightNowIndex / 25 is integer division before Mathf.Round, so floor 51 gives 2 -
				// 1 = 1 extra step and floor 76 gives 2.
				GameObject.Find("ClearMoney").GetComponent<UILabel>().text = (GameObject.Find("TouchController").GetComponent<TouchCon>().ClearMoney + GameObject.Find("TouchController").GetComponent<TouchCon>().ClearMoneyPlus*(Mathf.Round(FightNowIndex/25) - 1)).ToString("#,##0");
				GameObject.Find("ClearText2").GetComponent<UISprite>().enabled = true;
				GameObject.Find("ClearText2").collider.enabled = true;
			
			}
			
			// The record is raised only after the ending checks, because they compare against the
			// old value.
			if(SaveBestFloor < FightNowIndex){
				SaveBestFloor = FightNowIndex;
				PlayerPrefs.SetInt("SaveBestFloor",SaveBestFloor);				
			}
						
			GameObject.Find("GM").SendMessage("GetRegenTime");			
			GameObject.Find("GM").SendMessage("MonsterReMake");
			PlayerReMake();				
			
			// Players on the current floor and below get their rays back; those already assigned
			// to the new floor are placed at height 0.12.
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){				
				if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex < 2){
					go.SendMessage("PlayerStartRay");	
					if(go.GetComponent<PlayerMove>().FloorNowIndex == FightNowIndex ){
						go.transform.position = new Vector3(go.transform.position.x , 0.12f , go.transform.position.z);
					}
				}

			}	
			GameObject.Find("GM").SendMessage("LabelRestart");
			GameObject.Find("GM").SendMessage("ReadyOrder");
			
				
				// Only the highest threshold passed is posted, and it is posted again on every
				// climb.
				if(FightNowIndex > 24){
				testGPGMenu.postAchievement("floor25breakthroughAchievement");
				}
				else if(FightNowIndex > 19){
				testGPGMenu.postAchievement("floor20breakthroughAchievement");
				}
				else if(FightNowIndex > 14){
				testGPGMenu.postAchievement("floor15breakthroughAchievement");
				}
				else if(FightNowIndex > 9){
				testGPGMenu.postAchievement("floor10breakthroughAchievement");
				}
				else if(FightNowIndex > 4){
				testGPGMenu.postAchievement("floor5breakthroughAchievement");
				}
				
			GameObject.Find("GM").SendMessage("RefreshText");
			
			// Saves before setting the panel static again and restarting GM's text.
			SaveGame();
			GameObject.Find("FloorPanel").GetComponent<UIPanel>().widgetsAreStatic = true;
			GameObject.Find("GM").SendMessage("StartText");
			
			GameObject.Find("SoundManager").SendMessage("MusicPlay");
	}
		
	/// <summary>
	/// PlayerFloorClear and MonsterFloorClear call this to halt spawning during a floor change; the
	/// coroutines and PlayerLose call PlayerReMake to resume.
	/// </summary>
	void PlayerMakeStop(){
		StateMakingPlayer = 0;
	}
	
	void PlayerReMake(){		
		StateMakingPlayer = 1;
	}
		
	/// <summary>
	/// Entry point for a lost floor: halts players on the current floor and the one below, clears
	/// their StateFront, removes players on the current floor and above with a spawn credit each,
	/// sets StateCheckLose to 1 and starts FloorMovingDown.
	/// </summary>
	void MonsterFloorClear(){
	
		GameObject.Find("GM").SendMessage("StopText");
		
		GameObject.Find("FloorPanel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("GM").SendMessage("MonsterAllDown");
		
		PlayerMakeStop();
		StateCheckLose =1;
		
		GameObject[] gos;
		
		gos = GameObject.FindGameObjectsWithTag("PlayerTag");
		foreach(GameObject go in gos){
				if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex < 2){
					go.SendMessage("PlayerStopRay");
					go.SendMessage("PlayerStop");
					go.SendMessage("StopCheckUpFloor");					
					go.GetComponent<PlayerMove>().StateFront = 0;
					}
				// A difference below 1 means the player belongs to the current floor or a higher
				// one.
				if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex < 1){
					go.SendMessage("DestoryMe2");
					DeleteProduceCapacity = DeleteProduceCapacity + 1;
			}
		}
		StartCoroutine("FloorMovingDown");
	}

	/// <summary>
	/// Mirror of FloorMovingUp: tiles move up for two seconds and are snapped 215 and 0.6 higher,
	/// the floor drops by one, the highest tile moves below the lowest and spawning resumes. It
	/// refills nothing and plays no ending.
	/// </summary>
	IEnumerator FloorMovingDown(){
	
			GameObject.Find("SoundManager").SendMessage("SoundPlay" , "FloorDown");
			for(int i = 0 ; i < FloorList.Count ; i++){
					oldFloor2[i] = FloorList[i].transform.localPosition.y;
					oldBackGroundFloor2[i] = BackGroundFloor[i].transform.localPosition.y;
					FloorList[i].rigidbody.velocity = new Vector3(0,0.3f,0);
					BackGroundFloor[i].rigidbody.velocity = new Vector3(0,0.3f,0);					
			}
			GameObject[] gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				// Players also drift sideways, to the left on even floors and to the right on odd
				// ones.
				if(FightNowIndex % 2 == 0){
				go.rigidbody.velocity = new Vector3(-1.0f,0.3f,0);	
				}
				else if(FightNowIndex % 2 == 1){	
				go.rigidbody.velocity = new Vector3(1.0f,0.3f,0);							
				}
			}	
			
			OldTime = OldTime + 2;
			GameObject.Find("PlayerRightClear").rigidbody.velocity = new Vector3(0,0.3f,0);
			GameObject.Find("PlayerLeftClear").rigidbody.velocity = new Vector3(0,0.3f,0);
		
			yield return new WaitForSeconds(2);	
			GameObject.Find("PlayerRightClear").rigidbody.velocity = new Vector3(0,0,0);
			GameObject.Find("PlayerLeftClear").rigidbody.velocity = new Vector3(0,0,0);
			gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				go.rigidbody.velocity = new Vector3(0,0,0);
			}
			for(int i = 0 ; i < FloorList.Count ; i++){				
					FloorList[i].rigidbody.velocity = new Vector3(0,0,0);
					BackGroundFloor[i].rigidbody.velocity = new Vector3(0,0,0);
					FloorList[i].transform.localPosition =  new Vector3(FloorList[i].transform.localPosition.x, oldFloor2[i] + 215 , FloorList[i].transform.localPosition.z);				
					BackGroundFloor[i].transform.localPosition =  new Vector3(BackGroundFloor[i].transform.localPosition.x, oldBackGroundFloor2[i]+ 0.6f , BackGroundFloor[i].transform.localPosition.z);													
			}						
			FightNowIndex = FightNowIndex - 1;
	GameObject.Find("GM").GetComponent<MonsterControl>().FightNowIndex --;		
			// Objects tagged TempPlayer are stopped and given PlayerTag, so the spawn, passive and
			// floor checks count them from now on.
			gos = GameObject.FindGameObjectsWithTag("TempPlayer");
			foreach(GameObject go in gos){			
				go.rigidbody.velocity = new Vector3(0,0,0);								
				go.tag = "PlayerTag" ;				
			}
			
			PlayerReMake();
			
			GameObject.Find("GM").SendMessage("GetRegenTime");
				gos = GameObject.FindGameObjectsWithTag("PlayerTag");
				foreach(GameObject go in gos){				
					if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex < 2){
					go.SendMessage("PlayerStartRay");
					}
				}
			GameObject.Find("GM").SendMessage("ReadyOrder");
			
			GameObject.Find("PlayerMotionEffect").transform.localScale = new Vector3(GameObject.Find("PlayerMotionEffect").transform.localScale.x * -1, GameObject.Find("PlayerMotionEffect").transform.localScale.y, GameObject.Find("PlayerMotionEffect").transform.localScale.z);
			GameObject[] arr = GameObject.FindGameObjectsWithTag("SpecialEffect");
			foreach(GameObject go in arr){
				if(FightNowIndex % 2 == 0)	{
				go.transform.rotation = Quaternion.Euler(0,180,0);
				}
				else{				
				go.transform.rotation = Quaternion.Euler(0,0,0);
				}
			}
						
			// Going from floor 10 to 9, tiles 7 to 13 become 6 to 12: the tile that showed 13
			// moves below the lowest one and is relabelled 6.
			FloorList[6].transform.localPosition = new Vector3(FloorList[0].transform.localPosition.x, FloorList[0].transform.localPosition.y-215 , FloorList[0].transform.localPosition.z);
			BackGroundFloor[6].transform.localPosition = new Vector3(BackGroundFloor[0].transform.localPosition.x, BackGroundFloor[0].transform.localPosition.y-0.6f , BackGroundFloor[0].transform.localPosition.z);
			
			// Uses the same mapping as Start; for floor 6 the sprite is "Floor/F_6", and multiples
			// of 25 use F_25.
			if(((FightNowIndex - 3) % 25) == 0){
				BackGroundFloor[6].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_25");
			}
			else{
				BackGroundFloor[6].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Floor/F_" + ((FightNowIndex - 3)%25).ToString());
			}
			
			FloorList[6].transform.GetChild(0).GetComponent<UILabel>().text = (FightNowIndex - 3).ToString() + "F";
			// Inserting the recycled tile at the front keeps FloorList[k] showing floor
			// FightNowIndex - 3 + k.
			TempObj = FloorList[6]; // 아래에서 세번째 줄의 위치로 바닥 옮겨주기			
			FloorList.RemoveAt(6);
			FloorList.Insert(0, TempObj);
			GameObject replaceObj = BackGroundFloor[6];
			BackGroundFloor.RemoveAt(6);
			BackGroundFloor.Insert(0, replaceObj);
			
			SaveGame();
			GameObject.Find("FloorPanel").GetComponent<UIPanel>().widgetsAreStatic = true;
			GameObject.Find("GM").SendMessage("StartText");	
	}

	/// <summary>
	/// Lets players on the current floor and the one below walk again and turns spawning back on.
	/// </summary>
	void PlayerLose(){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
			if( FightNowIndex == go.GetComponent<PlayerMove>().FloorNowIndex || FightNowIndex - 1 == go.GetComponent<PlayerMove>().FloorNowIndex){
				go.SendMessage("PlayerWalk");
			}
		}
		PlayerReMake();
	}
	
	/// <summary>
	/// Players more than one floor below are parented under DisableObj; StartEnable later takes
	/// back those that come within range.
	/// </summary>
	void OffEnable(){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("PlayerTag");
			foreach(GameObject go in gos){
				if(FightNowIndex - go.GetComponent<PlayerMove>().FloorNowIndex > 1){
				go.transform.parent = DisableObj.transform;
				}
			}
		
	}
	
	/// <summary>
	/// Unparents each child within two floors of the current one, raising it 0.6 first on even
	/// floors. Unparenting shifts the remaining child indexes, so i is set to -1 and the scan
	/// starts over from child 0.
	/// </summary>
	void StartEnable(){
		for(int i = 0; i < DisableObj.transform.childCount; i++){
			if(FightNowIndex - DisableObj.transform.GetChild(i).GetComponent<PlayerMove>().FloorNowIndex < 3){
				if(FightNowIndex % 2 == 0){
				DisableObj.transform.GetChild(i).transform.position = new Vector3(DisableObj.transform.GetChild(i).transform.position.x , DisableObj.transform.GetChild(i).transform.position.y + 0.6f , DisableObj.transform.GetChild(i).transform.position.z);
				}
				DisableObj.transform.GetChild(i).transform.parent = null;
				i =-1;
		}
		}
	}
	
	/// <summary>
	/// Takes one life and updates the label. At zero it counts a game over, posts achievements,
	/// saves, waits one second of scaled time and loads GameOverScene.
	/// </summary>
	IEnumerator NowPlayerNumber(){
		NowLifeCapacity = NowLifeCapacity - 1;
		GameObject.Find("NowLifeCapacity").GetComponent<UILabel>().text = NowLifeCapacity.ToString();				
		if(NowLifeCapacity == 0){ //바닥에 배치된 플레이어의 수가 0이 되었을 때 
			nGameOver = nGameOver + 1;
			// This holds on every game over, so that achievement is posted each time; when the
			// count goes from 99 to 100, both achievements are posted.
			if(nGameOver >0){
				testGPGMenu.postAchievement("firstGameOverAchievement");
			}
			if(nGameOver>99){
				testGPGMenu.postAchievement("gameOver100TimeAchievement");
			}
			SaveGame();
			yield return new WaitForSeconds(1);
			GameObject.Find("SoundManager").SendMessage("MusicOff");
			Application.LoadLevel("GameOverScene");
		}
	}
	
	/// <summary>
	/// Moves one player up from the floor below when the current floor has room near its entry
	/// marker. On even floors the room is near PlayerRightDown and the leftmost player below is
	/// chosen; on odd floors the room is near PlayerLeftDown and the rightmost one is chosen.
	/// </summary>
	void CheckUp(){
		GameObject[] gos;
		
		if(FightNowIndex % 2 == 0){
				gos = GameObject.FindGameObjectsWithTag("PlayerTag");
				foreach(GameObject go in gos){
					if(FightNowIndex == go.GetComponent<PlayerMove>().FloorNowIndex){
						// Any player on the current floor whose x is greater than the marker x
						// minus 0.2 still blocks the entry, so nothing is moved.
						if(GameObject.Find("PlayerRightDown").transform.position.x - go.transform.position.x < 0.2f)	{				
							return;
						}				
					}
				}   
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					gos = (from go in GameObject.FindGameObjectsWithTag("PlayerTag") orderby go.transform.position.x select go).ToArray();
					// LINQ OrderBy keeps the earlier x order for equal floors, so the first player
					// found on FightNowIndex - 1 is the one furthest along that floor.
					gos = (from go in gos orderby go.GetComponent<PlayerMove>().FloorNowIndex descending select go).ToArray();				
					for(int i = 0 ; i < gos.Length ; i++){
					
						if(FightNowIndex - 1 == gos[i].GetComponent<PlayerMove>().FloorNowIndex ){								
							gos[i].SendMessage("NowUp");							
							return;
						}					
					}																			
				}
		
		else if(FightNowIndex % 2 == 1){
				gos = GameObject.FindGameObjectsWithTag("PlayerTag");
				foreach(GameObject go in gos){
					if(FightNowIndex == go.GetComponent<PlayerMove>().FloorNowIndex){
						if(GameObject.Find("PlayerLeftDown").transform.position.x - go.transform.position.x > -0.2f)	{				
							return;
						}				
					}
				}
					gos = GameObject.FindGameObjectsWithTag("PlayerTag");
					gos = (from go in GameObject.FindGameObjectsWithTag("PlayerTag") orderby go.transform.position.x descending select go).ToArray();
					gos = (from go in gos orderby go.GetComponent<PlayerMove>().FloorNowIndex descending select go).ToArray();
					
					for(int i = 0 ; i < gos.Length ; i++){
					
						if(FightNowIndex - 1 == gos[i].GetComponent<PlayerMove>().FloorNowIndex ){								
							gos[i].SendMessage("NowUp");							
							return;
						}					
					}
				}	
		return;	
	}
	
	/// <summary>
	/// Hides all seven HelpSelect sprites; the select methods then turn on only those for owned
	/// characters.
	/// </summary>
	public void CloseHelpSelect(){
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");
		for(int i = 1 ; i < 8 ; i++){
		GameObject.Find("HelpSelect" + i.ToString()).GetComponent<UISprite>().enabled = false;
		}
	}
	

	
	/// <summary>
	/// Opens the placement menu for slot 0: pauses the game, shows a banner, the select and cancel
	/// buttons and the background, hides combat effects and marks the slot with the red frame.
	/// SelectPlayer2 to SelectPlayer7 repeat these steps with their own frame position and
	/// SelectIndex.
	/// </summary>
	public void SelectPlayer1(){    
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		AdControl.ShowBanner();
		Time.timeScale = 0;
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SelectArray");
		
		foreach(GameObject go in gos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		}

		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		
		gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }	   
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	// Lowering the sorting order of the gold effects keeps them from drawing over the
	    	// menu.
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(-308f,-297f,0);
			
		CloseHelpSelect();
		// Sorting by name lines button i up with PlayerBuyList[i]. Buttons for unowned characters
		// keep the sprite they had, and only buttons past index 6 get the empty sprite.
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		// For an owned "H_5" at level index 2 the button shows "UI_main_H0502_2" and
		    		// HelpSelect5 is shown.
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    	gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 0;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
    
		// SendMessage here reaches every component on this GameObject that has an OpenArrangeBook
		// method.
		SendMessage("OpenArrangeBook");			
	}
	
	public void SelectPlayer2(){  
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		AdControl.ShowBanner();
		Time.timeScale = 0;
		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(-205f,-297f,0);
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SelectArray");
		
		foreach(GameObject go in gos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		}    
		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
	    
		CloseHelpSelect();
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    	
	    	gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}	    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 1;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
		SendMessage("OpenArrangeBook");			
	}
	
	public void SelectPlayer3(){
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		Time.timeScale = 0;
		AdControl.ShowBanner();

		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(-102f,-297f,0);
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SelectArray");
		
		foreach(GameObject go in gos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		}  
		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }	
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
	    
		CloseHelpSelect();
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    	
	    	gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 2;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
		SendMessage("OpenArrangeBook");			
	}
	
	public void SelectPlayer4(){
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		AdControl.ShowBanner();
		Time.timeScale = 0;	
		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(0,-297f,0);
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SelectArray");
		
		foreach(GameObject go in gos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		} 
		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }	    
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
		CloseHelpSelect();
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    	
	    	gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 3;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
		SendMessage("OpenArrangeBook");			
	}
	
	public void SelectPlayer5(){
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		AdControl.ShowBanner();
		Time.timeScale = 0;	
		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(102f,-297f,0);
		GameObject[] selectGos = GameObject.FindGameObjectsWithTag("SelectArray");
		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
		foreach(GameObject go in selectGos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		}      		
	    
		CloseHelpSelect();
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    	
	    	gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 4;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
		SendMessage("OpenArrangeBook");			
							
	}
	
		public void SelectPlayer6(){
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		AdControl.ShowBanner();
		Time.timeScale = 0;
		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(204f,-297f,0);
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SelectArray");
		
		foreach(GameObject go in gos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		}   
		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
	    
		CloseHelpSelect();	
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    	
	    	gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 5;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
		SendMessage("OpenArrangeBook");			
	}

			
	public void SelectPlayer7(){
		GameObject.Find("TouchController").SendMessage("OpenNguiPanel");
		AdControl.ShowBanner();
		Time.timeScale = 0;
		GameObject.Find("Panel").GetComponent<UIPanel>().widgetsAreStatic = false;
		GameObject.Find("PlayerSelectRed").GetComponent<UISprite>().enabled = true;
		GameObject.Find("PlayerSelectRed").transform.localPosition = new Vector3(307f,-297f,0);
		GameObject[] gos = GameObject.FindGameObjectsWithTag("SelectArray");
		
		foreach(GameObject go in gos){
		go.GetComponent<UISprite>().enabled = true;
		go.collider.enabled = true;
		} 
		GameObject.Find("PlayerAttackEffect").renderer.enabled = false;
		GameObject.Find("PlayerMotionEffect").renderer.enabled = false;
		GameObject.Find("MonsterAttackEffect").renderer.enabled = false;
		gos = GameObject.FindGameObjectsWithTag("SpecialEffect");
	    foreach(GameObject go in gos){
	    	go.renderer.enabled = false;
	    }	    
	    gos = GameObject.FindGameObjectsWithTag("GoldEffectSet"); 
	    foreach(GameObject go in gos){
	    	go.transform.GetChild(0).renderer.sortingOrder = 0;
	    }
	    
		CloseHelpSelect();
		gos = (from go in GameObject.FindGameObjectsWithTag("SelectArray") orderby go.name select go).ToArray();
				
				for(int i = 0 ; i < gos.Length ; i++){ 
	    		if(i < PlayerBuyList.Length){
	    			if(!(PlayerBuyList[i]== null)){      			
		    		gos[i].GetComponent<UISprite>().spriteName = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		gos[i].GetComponent<UIButton>().normalSprite = "UI_main_H0" + int.Parse(PlayerBuyList[i].name[2].ToString()).ToString() + "02_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[int.Parse(PlayerBuyList[i].name[2].ToString())-1];
		    		
					GameObject.Find("HelpSelect" + PlayerBuyList[i].name[2].ToString()).GetComponent<UISprite>().enabled = true;	    			
	    			}
	    		}
	    		else{
	    		gos[i].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
	    		gos[i].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
	    		}
	    	}
	    gos  = GameObject.FindGameObjectsWithTag("CancelArray");
	    	foreach(GameObject go in gos){
	    	go.GetComponent<UISprite>().enabled = true;
	    	go.collider.enabled = true;
	    	}    
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroIndex");
		SelectIndex = 6;
		GameObject.Find("PlayerSelectBG").GetComponent<UISprite>().enabled = true;
		SendMessage("OpenArrangeBook");			
	}
	
	/// <summary>
	/// Counts the filled slots; the SelectChangePlayerN methods clear a slot only while this is
	/// above 1, so at least one slot always stays filled.
	/// </summary>
	int SearchEmpty(){ //가능한 배치 칸의 수를 찾기
		int Temp = 0;
		for(int i = 0 ; i < PlayerSetList.Length ; i++){
			if(!(PlayerSetList[i] == null)){
			Temp++;
			}
		
		}
		return Temp;
	}
	
	/// <summary>
	/// Reopens the menu for the given slot so its buttons are redrawn after a change; values
	/// outside 0 to 6 do nothing.
	/// </summary>
	void RefreshPlacePlayer(int InputNum){ //배치창 닫혔다가 다시 열어줌
			if(InputNum == 0){
			SelectPlayer1();
			}			
			else if(InputNum == 1){
			SelectPlayer2();
			}
			else if(InputNum == 2){
			SelectPlayer3();
			}
			else if(InputNum == 3){
			SelectPlayer4();
			}
			else if(InputNum == 4){
			SelectPlayer5();
			}
			else if(InputNum == 5){
			SelectPlayer6();
			}
			else if(InputNum == 6){
			SelectPlayer7();
			}
	
	}
	
	/// <summary>
	/// If character 1 is owned and its button is not showing the empty sprite, it is placed in slot
	/// SelectIndex; otherwise the slot is cleared when more than one slot is filled. Nothing stops
	/// one character from filling several slots. SelectChangePlayer2 to SelectChangePlayer7 follow
	/// the same rules for their own character.
	/// </summary>
	public void SelectChangePlayer1(){ //1번 캐릭터를 선택했을 때 birckbook에서 칸을 바꿔줌
		    	if( !(PlayerBuyList[0] == null) && (GameObject.Find("PlayerSelect1").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[0];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0102_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0102_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[0];
		    		RefreshPlacePlayer(SelectIndex);
		    		
		    		// GM is told after every change so it can react to the new arrangement.
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	// Reached when the only filled slot would be cleared, for example slots [H_1,
			    	// empty, ...] and a tap on an unowned character.
			    	Debug.Log("You can't Change");
			    }
			    
	}
	
	public void SelectChangePlayer2(){
		    	if( !(PlayerBuyList[1] == null) && (GameObject.Find("PlayerSelect2").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[1];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0202_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0202_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[1];
		    		RefreshPlacePlayer(SelectIndex);
		    		Debug.Log(PlayerSetList[SelectIndex]);		    		
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	Debug.Log("You can't Change");
			    }
			    
	}
	public void SelectChangePlayer3(){
		    	if( !(PlayerBuyList[2] == null) && (GameObject.Find("PlayerSelect3").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[2];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0302_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0302_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[2];
		    		RefreshPlacePlayer(SelectIndex);	
		    		Debug.Log(PlayerSetList[SelectIndex]);		    			    		
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	Debug.Log("You can't Change");
			    }
	
	}
	
	public void SelectChangePlayer4(){
		    	if( !(PlayerBuyList[3] == null) && (GameObject.Find("PlayerSelect4").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[3];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0402_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0402_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[3];
		    		RefreshPlacePlayer(SelectIndex);
		    		Debug.Log(PlayerSetList[SelectIndex]);		    		
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	Debug.Log("You can't Change");
			    }
			    
	}
	
	public void SelectChangePlayer5(){
		    	if( !(PlayerBuyList[4] == null) && (GameObject.Find("PlayerSelect5").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[4];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0502_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0502_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[4];
		    		RefreshPlacePlayer(SelectIndex);
		    		Debug.Log(PlayerSetList[SelectIndex]);		    		
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	Debug.Log("You can't Change");
			    }
	
			    
	}
	
	public void SelectChangePlayer6(){
		    	if( !(PlayerBuyList[5] == null) && (GameObject.Find("PlayerSelect6").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[5];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0602_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0602_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[5];
		    		RefreshPlacePlayer(SelectIndex);
		    		
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	Debug.Log("You can't Change");
			    }
			    
	}
	
	public void SelectChangePlayer7(){
		    	if( !(PlayerBuyList[6] == null) && (GameObject.Find("PlayerSelect7").GetComponent<UISprite>().spriteName != ArrangeSpriteName[7])){
		    		PlayerSetList[SelectIndex] = PlayerPrefabList[6];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = "UI_main_H0702_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6];
		    		PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = "UI_main_H0702_" + GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[6];
		    		RefreshPlacePlayer(SelectIndex);
		    		
		    		GameObject.Find("GM").SendMessage("CheckArrange");				    					    	
		    	}		    	
		    	else if(SearchEmpty() > 1){
		    		PlayerSetList[SelectIndex] = null ;
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UISprite>().spriteName = ArrangeSpriteName[7];
			    	PlayerPlaceMenuSprite[SelectIndex].GetComponent<UIButton>().normalSprite = ArrangeSpriteName[7];
			    	RefreshPlacePlayer(SelectIndex);
			    	
			    	GameObject.Find("GM").SendMessage("CheckArrange");				    	
			    				    		
			    } 
			    else{
			    	Debug.Log("You can't Change");
			    }
			    
	}
	
	/// <summary>
	/// Buying only stores the prefab reference in PlayerBuyList; SaveGame turns it into an owned
	/// flag. BuyPlayer3 is also called from Start when the save marks the third character as
	/// bought.
	/// </summary>
	public void BuyPlayer2(){
	    Debug.Log("2buy");
		PlayerBuyList[1] = PlayerPrefabList[1];
	}
	public void BuyPlayer3(){
		Debug.Log("3333333buy");
		PlayerBuyList[2] = PlayerPrefabList[2];
	}
	public void BuyPlayer4(){
		Debug.Log("4444buy");
		PlayerBuyList[3] = PlayerPrefabList[3];
	}
	public void BuyPlayer5(){
		Debug.Log("555buy");
		PlayerBuyList[4] = PlayerPrefabList[4];
	}
	public void BuyPlayer6(){
		Debug.Log("66666buy");
		PlayerBuyList[5] = PlayerPrefabList[5];
	}
	public void BuyPlayer7(){
		Debug.Log("77777buy");
		PlayerBuyList[6] = PlayerPrefabList[6];
	}
	

}
