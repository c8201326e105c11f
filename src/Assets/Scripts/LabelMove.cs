/*
 * Each frame, unless stopped, picks one living player on the current fight floor and puts the
 * shared "HPLabel" above it, showing that player's HP. On an even FightNowIndex the player with
 * the smallest x is chosen, and on an odd one the player with the largest x. LabelStop hides the
 * label and moves it away; LabelRestart shows it again.
 */
using UnityEngine;

public class LabelMove : MonoBehaviour {

	private GameObject[] gos; 
	private GameObject[] TextPlayer;
	private GameObject TempObj;
	private GameObject TempMonsterObj;
	private int imagecount1;
	private int imagechangecount1;
	
	private int imagecount2;
	private int imagechangecount2;
	
	private int imagecount3;
	private int imagechangecount3;
	
	private int imagecount4;
	private int imagechangecount4;
	
	private GameObject HPLabel;
	
	/// <summary>
	/// When true, Update returns at once and the label is not moved.
	/// </summary>
	public bool isMoving = false; 
	// Use this for initialization
	void Start () {
		TextPlayer = new GameObject [4];
		HPLabel = GameObject.Find ("HPLabel");
	}
	
	public void LabelStop()
	{
		isMoving = true;
		HPLabel.renderer.enabled = false;
		// Parks the hidden label at (100, 100, 0).
		HPLabel.transform.position = new Vector3(100.0f,100.0f,0);
		
	}

	public void LabelRestart()
	{
		isMoving = false;
		HPLabel.renderer.enabled = true;
		
	}



	void Update () {
		if (isMoving) return;
		// -99999 marks that no candidate has been found yet this frame.
		float TempPoint = -99999;
		gos = GameObject.FindGameObjectsWithTag("PlayerTag"); 
		foreach(GameObject player in gos)
		{
			
			if(player.GetComponent<PlayerMove>().PlayerHp > 0)
			{
				
				// The parity comes from this object's PlayerControl, while floors are compared
				// with the PlayerControl on "GM".
				if(GetComponent<PlayerControl>().FightNowIndex % 2 == 0)
				{
					if(TempPoint == -99999 && player.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl>().FightNowIndex)
					{
						TempPoint = player.transform.position.x;
						TempObj = player;
					}
					else if(TempPoint > player.transform.position.x && player.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl>().FightNowIndex)
					{
						TempPoint = player.transform.position.x;
						TempObj = player;
					}
				}
				
				else if(GetComponent<PlayerControl>().FightNowIndex % 2 == 1)
				{
					if(TempPoint == -99999 && player.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl>().FightNowIndex)
					{
						TempPoint = player.transform.position.x;
						TempObj = player;
					}
					else if(TempPoint < player.transform.position.x && player.GetComponent<PlayerMove>().FloorNowIndex == GameObject.Find ("GM").GetComponent<PlayerControl>().FightNowIndex)
					{
						TempPoint = player.transform.position.x;
						TempObj = player;
					}
				}
			}
			
			
		}
		
		// TempObj keeps the player chosen in an earlier frame when no player qualifies this frame.
		if(TempObj != null)
		{
			
			// "#,##0" groups thousands: an HP of 12345 shows as "12,345".
			HPLabel.GetComponent<SpriteText> ().Text = TempObj.GetComponent<PlayerMove>().PlayerHp.ToString ("#,##0");
			// The label sits 0.172 above the player, shifted along x by -DirWalk × 0.1; DirWalk =
			// 1 at x = 2.0 gives x = 1.9.
			HPLabel.transform.position = new Vector3 (TempObj.transform.position.x - TempObj.GetComponent<PlayerMove>().DirWalk*0.1f,TempObj.transform.position.y + 0.172f,TempObj.transform.position.z);
		}
	}
}
