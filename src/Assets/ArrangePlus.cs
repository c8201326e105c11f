/*
 * Works out lineup bonuses and shows a paged reference book. Start fills ArrangeList with fifteen
 * {pattern, stat type, value} entries and then sends CheckArrange to the object named GM.
 * CheckArrange turns the first seven PlayerSetList slots into a digit string, adds up the value of
 * every entry whose pattern appears in that string, pushes health, attack and speed to PlayerTag
 * objects and avoid to MonsterTag objects, and lights one ArrangePlus icon per match. The book
 * methods share BookIndex to move between BookPage pages.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrangePlus : MonoBehaviour
{
	public GameObject[] BookPage;
	public GameObject Close;

	/// <summary>
	/// Index of the page shown in BookPage; it is kept between close and reopen, so OpenArrangeBook
	/// returns to the last page viewed.
	/// </summary>
	public int BookIndex;

	public int AttackPlusPercent;
	public int HealthPlusPercent;
	public int AvoidPlusPercent;
	public float SpeedPlusPercent;
	public float SkillActivePlusPercent;					

	/// <summary>
	/// Each entry is {pattern, type, value}: pattern is matched as a substring of the lineup
	/// string, type picks the stat, and value is parsed in CheckArrange.
	/// </summary>
	public List<string[]> ArrangeList = new List<string[]>();

	const string A1name = "111"; // + 공격력
	const string A1type = "Attack";
	const string A1data = "20";
	string[] A1 = { A1name, A1type, A1data };

	const string A2name = "222"; // + 건강
	const string A2type = "Health";
	const string A2data = "20";
	string[] A2 = { A2name, A2type, A2data };

	const string A3name = "333"; // + 회피
	const string A3type = "Avoid";
	const string A3data = "200";
	string[] A3 = { A3name, A3type, A3data };

	const string A4name = "444"; // + 속도
	const string A4type = "Speed";
	const string A4data = "50";
	string[] A4 = { A4name, A4type, A4data };

	const string A5name = "555"; // + 회피
	const string A5type = "Avoid";
	const string A5data = "200";
	string[] A5 = { A5name, A5type, A5data };

	const string A6name = "666"; // + 공격력
	const string A6type = "Attack";
	const string A6data = "20";
	string[] A6 = { A6name, A6type, A6data };

	const string A7name = "777"; // + 체력
	const string A7type = "Health";
	const string A7data = "20";
	string[] A7 = { A7name, A7type, A7data };

	/// <summary>
	/// A8 and A9 share the pattern 1324567, so a lineup that matches it gets both the speed bonus
	/// and the skill-activation value.
	/// </summary>
	const string A8name = "1324567"; // + 속도
	const string A8type = "Speed";
	const string A8data = "80";
	string[] A8 = { A8name, A8type, A8data };

	const string A9name = "1324567"; // + 스킬 활성화율
	const string A9type = "SkillActive";
	const string A9data = "1";
	string[] A9 = { A9name, A9type, A9data };

	const string A10name = "336677"; // + 회피
	const string A10type = "Avoid";
	const string A10data = "300";
	string[] A10 = { A10name, A10type, A10data };

	const string A11name = "224455"; // + 회피
	const string A11type = "Avoid";
	const string A11data = "300";
	string[] A11 = { A11name, A11type, A11data };

	const string A12name = "551155"; // + 체력
	const string A12type = "Health";
	const string A12data = "30";
	string[] A12 = { A12name, A12type, A12data };

	const string A13name = "424242"; // + 공격력
	const string A13type = "Attack";
	const string A13data = "30";
	string[] A13 = { A13name, A13type, A13data };

	const string A14name = "1612616"; // + 생명
	const string A14type = "Health";
	const string A14data = "40";
	string[] A14 = { A14name, A14type, A14data };

	const string A15name = "3432434"; // + 공격력
	const string A15type = "Attack";
	const string A15data = "40";
	string[] A15 = { A15name, A15type, A15data };

	/// <summary>
	/// CheckArrange reads ArrangeList, so the request is sent only after all fifteen entries are
	/// added.
	/// </summary>
	void Start()
	{
		ArrangeList.Add(A1);
		ArrangeList.Add(A2);
		ArrangeList.Add(A3);
		ArrangeList.Add(A4);
		ArrangeList.Add(A5);
		ArrangeList.Add(A6);
		ArrangeList.Add(A7);
		ArrangeList.Add(A8);
		ArrangeList.Add(A9);
		ArrangeList.Add(A10);
		ArrangeList.Add(A11);
		ArrangeList.Add(A12);
		ArrangeList.Add(A13);
		ArrangeList.Add(A14);
		ArrangeList.Add(A15);

		GameObject.Find("GM").SendMessage("CheckArrange");
	}

	public void CheckArrange()
	{
		string strPlayerSet = string.Empty;
		string strEffecting = string.Empty;

		// Builds a seven-character string: '0' for an empty slot, otherwise the third character of
		// that slot object's name, so PlayerSetList needs at least seven entries and each name at
		// least three characters.
		for (int i = 0; i < 7; i++)
		{
			if (GameObject.Find("GM").GetComponent<PlayerControl>().PlayerSetList[i] == null)
			{
				strPlayerSet += "0";
			}
			else
			{
				strPlayerSet += GameObject.Find("GM").GetComponent<PlayerControl>().PlayerSetList[i].name[2];
			}
			
		}
		Debug.Log(strPlayerSet + "CHKCHKCHKCHKC");

		AttackPlusPercent = 0;
		HealthPlusPercent = 0;
		AvoidPlusPercent = 0;
		SpeedPlusPercent = 0;
		// Skill activation starts at 2 and a matching SkillActive entry replaces it rather than
		// adding to it, while the other stats sum over every match.
		SkillActivePlusPercent = 2;

		// Walks the list from A15 down to A1, so the order of letters in strEffecting, and with it
		// the icon slots, follows that reversed order. Example: lineup 1324567 matches only the A9
		// and then the A8 pattern, giving strEffecting "TS", speed 80 and skill activation 1.
		for (int i = 0; i < ArrangeList.Count; i++)
		{			
			if (strPlayerSet.Contains(ArrangeList[ArrangeList.Count - 1 - i][0] ))
			{
				if (ArrangeList[ArrangeList.Count - 1 - i][1] == "Attack")
				{					
					AttackPlusPercent += int.Parse(ArrangeList[ArrangeList.Count - 1 - i][2]);
					strEffecting += "A";
				}
				else if (ArrangeList[ArrangeList.Count - 1 - i][1] == "Health")
				{
					HealthPlusPercent += int.Parse(ArrangeList[ArrangeList.Count - 1 - i][2]);
					strEffecting += "H";
				}
				else if (ArrangeList[ArrangeList.Count - 1 - i][1] == "Avoid")
				{
					AvoidPlusPercent += int.Parse(ArrangeList[ArrangeList.Count - 1 - i][2]);
					strEffecting += "V";
				}
				else if (ArrangeList[ArrangeList.Count - 1 - i][1] == "Speed")
				{
					SpeedPlusPercent += int.Parse(ArrangeList[ArrangeList.Count - 1 - i][2]);
					strEffecting += "S";
					Debug.Log("999");
				}
				else if (ArrangeList[ArrangeList.Count - 1 - i][1] == "SkillActive")
				{
					SkillActivePlusPercent = float.Parse(ArrangeList[ArrangeList.Count - 1 - i][2]);
					strEffecting += "T";
				}
				
				Debug.Log(strPlayerSet + "searchOK!!");
			}

		}

		// Health, attack and speed go to every PlayerTag object, while avoid is sent to every
		// MonsterTag object as ArrangeMiss.
		GameObject[] objs = GameObject.FindGameObjectsWithTag("PlayerTag");
		foreach (GameObject obj in objs)
		{
			obj.SendMessage("ArrangePlusHealth", HealthPlusPercent);
			obj.SendMessage("ArrangePlusAttack", AttackPlusPercent);
			obj.SendMessage("ArrangePlusSpeed", SpeedPlusPercent);
		}
		objs = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject obj in objs)
		{
			obj.SendMessage("ArrangeMiss", AvoidPlusPercent);
		}		

		// The i-th letter lights the object named ArrangePlus followed by i, so there must be such
		// an object for every match.
		for(int i=0; i<strEffecting.Length;i++)
		{
			if (strEffecting[i] == 'A')
			{
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().spriteName = "AttackPlus";
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().enabled = true;
			}
			else if (strEffecting[i] == 'H')
			{
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().spriteName = "HealthPlus";
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().enabled = true;
			}
			else if (strEffecting[i] == 'V')
			{
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().spriteName = "AvoidPlus";
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().enabled = true;
			}
			else if (strEffecting[i] == 'S')
			{
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().spriteName = "SpeedPlus";
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().enabled = true;
			}
			else if (strEffecting[i] == 'T')
			{
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().spriteName = "ActivePlus";
				GameObject.Find("ArrangePlus" + i).GetComponent<UISprite>().enabled = true;
			}			
		}

		// Only slots 0 and 1 are hidden here: one match hides slot 1, and no match hides both.
		if (strEffecting.Length == 1)
		{
			GameObject.Find("ArrangePlus1").GetComponent<UISprite>().enabled = false;
		}
		else if (strEffecting.Length == 0)
		{
			GameObject.Find("ArrangePlus0").GetComponent<UISprite>().enabled = false;
			GameObject.Find("ArrangePlus1").GetComponent<UISprite>().enabled = false;
		}
			

	}

	/// <summary>
	/// AllEffect sprites drop to sorting order 0 while the book is open; CloseArrangeBook sets them
	/// back to 2.
	/// </summary>
	public void OpenArrangeBook()
	{
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");

		GameObject[] objs = GameObject.FindGameObjectsWithTag("AllEffect");
		foreach (GameObject obj in objs)
		{			
			obj.GetComponent<SpriteRenderer>().sortingOrder = 0;
		}

		GameObject.Find("Background_Black").GetComponent<UISprite>().enabled = true;
		GameObject.Find("BG_Black2").GetComponent<UISprite>().enabled = false;
		GameObject.Find("BookBG").GetComponent<UISprite>().enabled = true;
		BookPage[BookIndex].SetActive(true);
		Close.SetActive(true);
	}

	public void NextArrangeBook()
	{
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");

		// At the last page the press only plays the sound; PreviousArrangeBook stops the same way
		// at page 0.
		if (BookIndex < BookPage.Length - 1)
		{
			BookPage[BookIndex].SetActive(false);
			BookIndex++;
			BookPage[BookIndex].SetActive(true);
		}
	}

	public void PreviousArrangeBook()
	{
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");

		if (BookIndex > 0)
		{
			BookPage[BookIndex].SetActive(false);
			BookIndex--;
			BookPage[BookIndex].SetActive(true);
		}
	}

	public void CloseArrangeBook()
	{
		GameObject.Find("SoundManager").SendMessage("SoundPlay", "normalbutton");

		GameObject[] objs = GameObject.FindGameObjectsWithTag("AllEffect");
		foreach (GameObject obj in objs)
		{
			obj.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
		GameObject.Find("BookBG").GetComponent<UISprite>().enabled = false;
		GameObject.Find("Background_Black").GetComponent<UISprite>().enabled = false;

		BookPage[BookIndex].SetActive(false);
		Close.SetActive(false);
	}
}
