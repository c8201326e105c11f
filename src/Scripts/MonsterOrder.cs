/*
 * Turns the current fight number into a list of monster prefabs and hands them out one at a time.
 * The 25 name arrays are gathered into OrderList on first use. ReadyOrder picks one array from the
 * FightNowIndex of the PlayerControl on the object named "GM", loads each name from Resources
 * under "Monster/", and resets the cursor. MonsterTake advances that cursor through the loaded
 * list, wrapping to the start after the last entry, and calls ReadyOrder again when it meets a
 * null entry or an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterOrder : MonoBehaviour {
	/// <summary>
	/// Prefabs for the current fight, in the same order as the chosen name array; a name repeated
	/// in the array is loaded and returned again at each of its positions.
	/// </summary>
	public List<GameObject> MonsterReadyList;
	/// <summary>
	/// Index of the entry MonsterTake returned last; ReadyOrder sets it to -1 so the next call
	/// returns index 0.
	/// </summary>
	public int MonsterOrderCount;

	/// <summary>
	/// Filled once by MakeOrderList, so position k holds F(k+1) and index 24 holds F25.
	/// </summary>
	public List<string[]> OrderList = new List<string[]>();

	/// <summary>
	/// Each entry is a prefab name looked up under "Monster/" in Resources, and array order is the
	/// order MonsterTake returns them in.
	/// </summary>
	private string[] F1 = new string[] {"M_E01"};
	private string[] F2 = new string[] {"M_E02"};
	
	private string[] F3 = new string[] {"M_E03","M_E03","M_E03","M_E03","M_E03","M_D01","M_D01","M_D01",
		"M_E03","M_E03","M_E03","M_E03","M_D01","M_D01","M_D01","M_E03","M_E03","M_E03","M_E03","M_D01",
		"M_D01","M_D01"};
	
	private string[] F4 = new string[] {"M_E04","M_E04","M_E04","M_E04","M_D02","M_D02","M_E04","M_E04",
		"M_E04","M_E04","M_E04","M_D02","M_D02"};
	
	private string[] F5 = new string[] {"M_E05","M_E05","M_E05","M_E05","M_E05","M_E05","M_E05","M_C09","M_E01",
		"M_E01","M_E01","M_E01","M_E01","M_E01","M_E01","M_E01","M_C09","M_C09","M_E02","M_E02","M_E02","M_E02",
		"M_E02","M_E02","M_E02","M_E02","M_C09"};
	
	private string[] F6 = new string[] {"M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03",
	    "M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03",
		"M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_C05"};
	
	private string[] F7 = new string[] {"M_C05","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04",
		"M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04",
		"M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04","M_D04"};
	
	private string[] F8 = new string[] {"M_D05","M_D05","M_D05","M_D05","M_D05","M_C02","M_D05","M_D05","M_D05",
		"M_D05","M_C02","M_D05","M_D05","M_D05","M_C02","M_C02"};
	
	private string[] F9 = new string[] {"M_D06","M_D06","M_D06","M_D06","M_C03","M_C03","M_D06","M_D06","M_D06",
		"M_D06","M_D06","M_C03","M_C03","M_C03"};
	
	private string[] F10 = new string[] {"M_B01","M_D07","M_D07","M_D07","M_D07","M_D07","M_D07","M_D07","M_B01",
		"M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_D03","M_B01","M_D04","M_D04","M_D04","M_D04","M_D04",
		"M_D04","M_D04"};
	
	private string[] F11 = new string[] {"M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04",
		"M_C04","M_C04","M_C04","M_C04","M_C04","M_C05","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04",
		"M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04"};
	
	private string[] F12 = new string[] {"M_E01","M_E02","M_E03","M_E04","M_E05","M_C05","M_D01","M_D02",
	    "M_D03","M_D04","M_D05","M_D06","M_D07","M_C05" };

	private string[] F13 = new string[] {"M_C06","M_C06","M_C06","M_C06","M_C06","M_B02","M_C06","M_C06",
		"M_C06","M_C06","M_B02","M_C06","M_C06","M_C06","M_B02","M_C06","M_C06","M_B02","M_B02"};
	
	private string[] F14 = new string[] {"M_C07","M_C07","M_C07","M_C07","M_B03","M_B03","M_C07","M_C07","M_C07",
		"M_C07","M_C07","M_B03","M_B03","M_B03"};
	
	private string[] F15 = new string[] {"M_C08","M_C08","M_C08","M_C08","M_C08","M_C08","M_C08","M_A01",
		"M_C05","M_A01","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_C04","M_A01","M_C05","M_A01"};
	
	private string[] F16 = new string[] {"M_B04","M_B04","M_B04","M_B04","M_B04","M_B04","M_B04","M_B04","M_B04",
	    "M_B04","M_B04","M_B04","M_B04","M_B04","M_B04","M_C05"};
	
	private string[] F17 = new string[] {"M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05",
		"M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05",
		"M_B01"};
	
	private string[] F18 = new string[] {"M_B06","M_B06","M_B06","M_B06","M_A02","M_A02","M_A02","M_B06","M_B06",
		"M_B06","M_A02","M_A02","M_A02","M_A02","M_B06","M_B06","M_B06","M_A02","M_A02"};
	
	private string[] F19 = new string[] {"M_B07","M_B07","M_B07","M_B07","M_A03","M_A03","M_B07","M_B07","M_B07",
		"M_B07","M_B07","M_A03","M_A03","M_A03","M_C05"};
	
	private string[] F20 = new string[] {"M_B08","M_B08","M_B08","M_B08","M_B08","M_B08","M_B08","M_S01","M_B04",
		"M_B04","M_B04","M_B04","M_B04","M_B04","M_B04","M_S01","M_B05","M_B05","M_B05","M_B05","M_B05","M_B05",
		"M_B05","M_S01" };
	
	private string[] F21 = new string[] {"M_A04","M_A04","M_A04","M_A04","M_A04","M_A04","M_A04","M_A04","M_A04",
		"M_A04","M_A04","M_A04","M_A04","M_A04","M_A04","M_C05"};
	
	private string[] F22 = new string[] { "M_A05", "M_A05", "M_A05", "M_A05", "M_A05", "M_A05", "M_A05", "M_A05",
		"M_A05", "M_A05",  "M_A05", "M_A05", "M_A05", "M_A05","M_A05", "M_A05", "M_A05", "M_A05", "M_A05","M_A05",
		"M_A05", "M_A05", "M_D01" };
	
	private string[] F23 = new string[] { "M_A06","M_A06","M_A06","M_A06","M_A06","M_S02","M_A06","M_A06","M_A06",
		"M_A06","M_S02","M_A06","M_A06","M_A06","M_S02","M_S02" };
	
	private string[] F24 = new string[] { "M_A07","M_A07","M_A07","M_A07","M_C05","M_S03","M_S03","M_A07","M_A07",
		"M_A07","M_A07","M_A07","M_S03","M_S03","M_S03" };
	
	private string[] F25 = new string[] { "M_S04","M_S04","M_S04","M_S04","M_S04","M_S04","M_S06","M_A04","M_A04",
		"M_A04","M_A04","M_A04","M_A04","M_S06","M_A05","M_A05","M_A05","M_A05","M_A05","M_A05","M_S06" };

	void  Start () {
		Debug.Log("monsterorder");
	}

	/// <summary>
	/// Adds the arrays in numeric order, which is what makes OrderList index k match fight
	/// remainder k+1; it appends without clearing, so ReadyOrder calls it only while OrderList is
	/// empty.
	/// </summary>
	void MakeOrderList()
	{
		OrderList.Add(F1);
		OrderList.Add(F2);
		OrderList.Add(F3);
		OrderList.Add(F4);
		OrderList.Add(F5);
		OrderList.Add(F6);
		OrderList.Add(F7);
		OrderList.Add(F8);
		OrderList.Add(F9);
		OrderList.Add(F10);
		OrderList.Add(F11);
		OrderList.Add(F12);
		OrderList.Add(F13);
		OrderList.Add(F14);
		OrderList.Add(F15);
		OrderList.Add(F16);
		OrderList.Add(F17);
		OrderList.Add(F18);
		OrderList.Add(F19);
		OrderList.Add(F20);
		OrderList.Add(F21);
		OrderList.Add(F22);
		OrderList.Add(F23);
		OrderList.Add(F24);
		OrderList.Add(F25);
	}

	public void ReadyOrder(){
		MonsterReadyList.Clear();
		MonsterReadyList = new List<GameObject>();
		// Builds OrderList only on the first ReadyOrder call, so later calls reuse the same 25
		// entries.
		if(OrderList.Count < 1){
			MakeOrderList();
		}
		// A fight index that is a multiple of 25 leaves remainder 0, which maps to the last array;
		// for example, 25 and 50 both load F25.
		if (GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex % 25 == 0) {
			for(int i=0; i<OrderList[24].Length; i++){
				MonsterReadyList.Add(Resources.Load<GameObject>("Monster/"+OrderList[24][i]));
			}
		} else {
			// Any other remainder r uses OrderList[r - 1]; for example, fight index 3 loads F3 and
			// fight index 26 loads F1.
			for(int i=0; i<OrderList[GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex % 25 - 1].Length; i++){
				MonsterReadyList.Add(Resources.Load<GameObject>("Monster/"+OrderList[GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex % 25 - 1][i]));
			}
		}
		// Resets the cursor so that MonsterTake's pre-increment lands on 0.
		MonsterOrderCount = -1;
	}

	public GameObject MonsterTake()
	{
		if(MonsterReadyList.Count < 0){
			ReadyOrder();
		}
		// Steps forward and wraps past the end; with 3 entries the cursor goes 0, 1, 2, then 3
		// exceeds 2 and it returns to 0.
		MonsterOrderCount = MonsterOrderCount +1;
		if(MonsterOrderCount > MonsterReadyList.Count-1){
			MonsterOrderCount = 0 ;
		}
		if(MonsterReadyList.Count > 0){
			// Resources.Load gives null when no asset matches the path, so a null entry leads to a
			// reload of the list.
			if(MonsterReadyList[MonsterOrderCount] != null){
				return MonsterReadyList[MonsterOrderCount];
			}else{
				ReadyOrder();
				// ReadyOrder left the cursor at -1, so the pre-increment returns index 0 of the
				// reloaded list.
				return MonsterReadyList[++MonsterOrderCount];
			}
		}else{
			// An empty list is rebuilt for the current fight and its first entry is returned.
			ReadyOrder();
			return MonsterReadyList[++MonsterOrderCount];
		}

	}
}
