/*
 * Tracks experience points for seven heroes, adding one point per CheckLevelUp call. When a hero's
 * count reaches one of its four goal thresholds, it shows a popup comparing the old and new
 * level's sprites and texts, then raises the level index. The new level is pushed to that hero's
 * animators, the effect animators and the shop. Labels, effects and managers are found by scene
 * object name, so those names must exist when a threshold is hit. ClosePopUp hides the popup
 * again.
 */
using UnityEngine;

public class LevelUpControl : MonoBehaviour {

	public GameObject LevelUpPopUp;
	/// <summary>
	/// Rows are heroes and columns the four point thresholds; column 3 is also the cap after which
	/// points stop counting.
	/// </summary>
	public int[,] GoalLevelPoint = new int[,]{{50,150,300,500},{50,150,300,500},{50,150,300,500},{50,150,300,600},
		{50,150,300,600},{50,150,400,700},{50,150,400,700}};

	public int[] NowLevelPoint = new int[7];
	/// <summary>
	/// Current level of each hero, used as a column into the five-column text tables; lookups read
	/// index minus one, so it must be at least 1 when a threshold is reached.
	/// </summary>
	public int[] IndexLevelPoint = new int[7];

	public string[] LevelUpText1 = new string[7];
	public string[] LevelUpText2 = new string[7];

	public string[,] LevelUpTextDamage = new string[,]{{"x1.0 x1.0 x1.0","x2.0 x2.0 x2.0","x3.0 x3.0 x3.0","x4.0 x4.0 x4.0","x5.0 x5.0 x5.0"},
		{"x2.0 x2.0 x2.0","x3.0 x3.0 x3.0","x4.0 x4.0 x4.0","x5.0 x5.0 x5.0","x6.0 x6.0 x6.0"},
		{"x3.0 x3.0 x3.0","x3.6 x3.6 x3.6","x4.2 x4.2 x4.2","x4.8 x4.8 x4.8","x5.4 x5.4 x5.4"},
		{"x2.0 x2.0 x3.0 x3.0","x3.0 x3.0 x4.5 x4.5","x3.4 x3.4 x5.1 x5.1","x4.0 x4.0 x6.0 x6.0","x5.0 x5.0 x7.5 x7.5"},
		{"x2.0 x2.0 x3.0 x3.0","x3.0 x3.0 x4.5 x4.5","x3.4 x3.4 x5.1 x5.1","x4.0 x4.0 x6.0 x6.0","x5.0 x5.0 x7.5 x7.5"},
		{"x3.0 x3.0 x3.0 x3.0 x3.0","x4.0 x4.0 x4.0 x4.0 x4.0","x5.0 x5.0 x5.0 x5.0 x5.0","x6.0 x6.0 x6.0 x6.0 x6.0","x7.0 x7.0 x7.0 x7.0 x7.0"},
		{"All x2.0","All x3.0","All x4.0","All x5.0","All x7.0"}};

	public string[,] LevelUpTextRange = new string[,]{{"Level-1","Level-2","Level-3","Level-4","Level-5"},
		{"Level-1","Level-2","Level-3","Level-4","Level-5"},
		{"Level-1","Level-2","Level-3","Level-4","Level-5"},
		{"Level-1","Level-2","Level-3","Level-4","Level-5"},
		{"Level-1","Level-2","Level-3","Level-4","Level-5"},
		{"Level-1","Level-2","Level-3","Level-4","Level-5"},
		{"Level-1","Level-2","Level-3","Level-4","Level-5"}};

	public float[,] LevelUpPlus = new float[,]{{1.0f,2.0f,3.0f,4.0f,5.0f},
		{1.0f,1.5f,2.0f,2.5f,3.0f},
		{1.0f,1.3f,1.7f,2.0f,2.3f},
		{1.0f,1.5f,1.7f,2.0f,2.5f},
		{1.0f,1.5f,1.7f,2.0f,2.5f},
		{1.0f,1.5f,2.0f,2.5f,3.0f},
		{1.0f,1.5f,2.0f,2.5f,3.5f}};

	// Use this for initialization
	void Start () {
	
	}

	public void CheckLevelUp(int NowSelect){
		
		// Callers pass a 1-based hero number. Label names use the 0-based row, while sprite and
		// animator names add one back: hero 1 gives row 0, label "NowExHero0" and sprite prefix
		// "H_01_".
		NowSelect--;
		
		// Points stop rising at the last goal, for example 500 for row 0.
		if(NowLevelPoint[NowSelect] < GoalLevelPoint[NowSelect,3]){
			NowLevelPoint[NowSelect]++;
			GameObject.Find ("NowExHero" + NowSelect).GetComponent<UILabel>().text = NowLevelPoint[NowSelect].ToString();
			
			for(int pass = 0; pass < 4 ; pass++){
				// Only an exact match fires, so each threshold triggers once as points rise by
				// one, and the break ends the scan after it.
				if(NowLevelPoint[NowSelect] ==  GoalLevelPoint[NowSelect,pass]){
					
					GameObject.Find("SoundManager").SendMessage("SoundPlay","changecostum"); LevelUpPopUp.SetActive(true);
					// Child 11 gets the current level's sprite and child 12 the next one, before
					// the index is raised below.
					LevelUpPopUp.transform.GetChild (11).GetComponent<UISprite>().spriteName = "H_0" + (NowSelect+1) + "_" + IndexLevelPoint[NowSelect] + "_1";
					LevelUpPopUp.transform.GetChild (12).GetComponent<UISprite>().spriteName = "H_0" + (NowSelect+1) + "_" + (IndexLevelPoint[NowSelect] + 1) + "_1";
					
					GameObject.Find("LevelUpText2").GetComponent<UILabel>().text = LevelUpTextRange[NowSelect,IndexLevelPoint[NowSelect]-1];
					GameObject.Find("LevelUpText4").GetComponent<UILabel>().text = LevelUpTextDamage[NowSelect,IndexLevelPoint[NowSelect]-1];
					GameObject.Find("LevelUpText6").GetComponent<UILabel>().text = LevelUpTextRange[NowSelect,IndexLevelPoint[NowSelect]];
					GameObject.Find("LevelUpText8").GetComponent<UILabel>().text = LevelUpTextDamage[NowSelect,IndexLevelPoint[NowSelect]];
					
					// The level never goes past 5.
					if(IndexLevelPoint[NowSelect] < 5){IndexLevelPoint[NowSelect]++;}
					
					// After the fourth threshold there is no next goal, so the goal label keeps
					// its last value.
					if(pass < 3){
						GameObject.Find ("GoalExHero" + NowSelect).GetComponent<UILabel>().text = GoalLevelPoint[NowSelect,pass+1].ToString();
					}

					GameObject.Find ("NowLevelHero" + NowSelect).GetComponent<UILabel>().text = IndexLevelPoint[NowSelect].ToString();
					
					GameObject[] AllPlayer = GameObject.FindGameObjectsWithTag("PlayerTag");
					
					foreach(GameObject eachhero in AllPlayer){
						// Selects heroes whose object name has the 1-based hero number as its
						// third character.
						if(eachhero.name[2].ToString() == (NowSelect + 1).ToString()){
						eachhero.SendMessage("RefreshLevelUp");
						eachhero.GetComponent<Animator>().SetFloat("LevelUP", IndexLevelPoint[NowSelect]);
						GameObject.Find("PlayerSpecialEffect").GetComponent<Animator>().SetFloat("H_" + (NowSelect + 1) + "_LevelUp", IndexLevelPoint[NowSelect]);
					}
					}
					
					GameObject.Find("PlayerSpecialEffect").GetComponent<Animator>().SetFloat("H_" + (NowSelect + 1) + "_LevelUp"
					    ,IndexLevelPoint[NowSelect]);
					GameObject.Find("PlayerSpecialEffect2").GetComponent<Animator>().SetFloat("H_" + (NowSelect + 1) + "_LevelUp"
					    ,IndexLevelPoint[NowSelect]);
					GameObject.Find("PlayerSpecialEffect3").GetComponent<Animator>().SetFloat("H_" + (NowSelect + 1) + "_LevelUp"
					    ,IndexLevelPoint[NowSelect]);
					GameObject.Find("PlayerSpecialEffect4").GetComponent<Animator>().SetFloat("H_" + (NowSelect + 1) + "_LevelUp"
					    ,IndexLevelPoint[NowSelect]);
					GameObject.Find("PlayerSpecialEffect5").GetComponent<Animator>().SetFloat("H_" + (NowSelect + 1) + "_LevelUp"
					    ,IndexLevelPoint[NowSelect]);
					
					// Lets the shop redraw with the new level.
					GameObject.Find ("TouchController").SendMessage("RefreshShop");
					break;
			}
				
		}
			
	}}

	/// <summary>
	/// Plays the button sound and hides the level-up popup.
	/// </summary>
	public void ClosePopUp(){
		GameObject.Find("SoundManager").SendMessage("SoundPlay","normalbutton");
		LevelUpPopUp.SetActive(false);
	} // ClosePopUp ปิดป็อบอัพ Level up

}
