/*
 * Each frame, moves the monster HP label onto the first tagged monster with StateFront == 1,
 * scanning monsters in an x order set by the fight index on this object's PlayerControl.
 */
using UnityEngine;
using System.Linq;

public class MonsterLabelMove : MonoBehaviour {
	
	GameObject[] gos;
	GameObject TempMonsterObj;
	public GameObject MonsterHPLabel; // 몬스터 체력 테스트
	
	void Start() { // 초기시작
		MonsterHPLabel = GameObject.Find("MonsterHPLabel");
	}

	void Update() { // 체력 라벨 갱신
		// Odd fight indexes scan from the lowest x and even ones from the highest, so ties among
		// front monsters resolve toward that side.
		if(GetComponent<PlayerControl>().FightNowIndex%2 == 1) { // 정렬 시키기
			gos = GameObject.FindGameObjectsWithTag("MonsterTag").OrderBy(go=>go.transform.position.x).ToArray();
		} else {
			gos = GameObject.FindGameObjectsWithTag("MonsterTag").OrderByDescending(go=>go.transform.position.x).ToArray();
		}
		
		TempMonsterObj = null;
		if(gos.Length > 0) {
			for(int i = 0 ; i < gos.Length ; i++) {
				if(gos[i].GetComponent<MonsterMove>().StateFront == 1) {
					TempMonsterObj = gos[i];
					break;
				}
			}
		}
		if(TempMonsterObj != null) {
			// The label sits 0.17 above the monster and is shifted by 0.1 times DirWalk; for
			// example, DirWalk 1 at x 2.0 gives x 2.1.
			MonsterHPLabel.transform.position = new Vector3(TempMonsterObj.transform.position.x - TempMonsterObj.GetComponent<MonsterMove>().DirWalk*(-0.1f), TempMonsterObj.transform.position.y + 0.17f, TempMonsterObj.transform.position.z);

		}
	}
}
