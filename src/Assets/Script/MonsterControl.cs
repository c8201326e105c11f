using UnityEngine;
using System.Collections.Generic;

public class MonsterControl : MonoBehaviour {
	public Transform MonsterRightPool;
	public Transform MonsterLeftPool;
	public List<GameObject> MonsterList; // 몬스터들의 리스트
	
	int MonsterCount; // 생성된 몬스터의 수
	public int MonsterNowIndex; // 현재 생성될 몬스터의 인덱스
	public int FightNowIndex= 1; // 현재 몬스터의 진행상황 표시하는 인덱스
	public float MonsterSpace; // 몬스터가 생성되는 간격
	
	public int StateMakingMonster= 1; // 몬스터 생성/정지 변수
	public int StateFloorMovingDown = 0; // 층 이동 중일 때
	public int StateFirstMake = 1; // 최초 생성
	public int FloorDownCount = 0; // 층 이동 횟수
	
	GameObject[] gos; // 몬스터 찾기용 변수
	
	public float OldTime;
	float MonsterRegen;
	public float MonsterRegen1_5;	public float MonsterRegen6_10;
	public float MonsterRegen11_15;	public float MonsterRegen16_20;
	public float MonsterRegen21_25;
	
	public bool StateLosePlayer;
	public float DamageUpRatio;
	public float DamageUpPlus;
	public float HpUpRatio;
	public float HpUpPlus;
	public float DropMoneyRatio;
	public float DropMoneyPlus;
	
	/// <summary>
	/// Asks GM for "ReadyOrder" before the spawn delay is read, so GM's order is requested before
	/// the first spawn can happen.
	/// </summary>
	void Start() { // 초기시작
		MonsterList = new List<GameObject>();
	
		GameObject.Find("GM").SendMessage("ReadyOrder");
	
		GetRegenTime();
		
		Debug.Log("MonsterCon");
	}
	
	/// <summary>
	/// Spawning runs only while StateMakingMonster is 1 and the player has not lost.
	/// </summary>
	void FixedUpdate() { // 메인갱신
		if( StateMakingMonster == 1 && !StateLosePlayer ) { // 몬스터 생성 가능할 때
			MonsterMaker();
		}
	}

	/// <summary>
	/// Reads the bracket from PlayerControl's FightNowIndex, not this class's. Brackets are 1-5,
	/// 6-10, 11-15, 16-20 and 21-25; from 26 up MonsterRegen keeps its previous value.
	/// </summary>
	void GetRegenTime() { // 몬스터 생성 시간 불러오기
	if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex < 6)
		{ MonsterRegen = MonsterRegen1_5; }
	else if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex < 11)
		{ MonsterRegen = MonsterRegen6_10; }
	else if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex < 16)
		{ MonsterRegen = MonsterRegen11_15; }
	else if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex < 21)
		{ MonsterRegen = MonsterRegen16_20; }
	else if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex < 26)
		{ MonsterRegen = MonsterRegen21_25; }
	
	// The first spawn waits a full regen time from here.
	OldTime = Time.time; // 몬스터 생성 딜레이 리셋
	}
	
	void MonsterMaker() { // 몬스터 스폰시키기
		// Odd indexes spawn at the right pool, even ones at the left.
		if(FightNowIndex%2 == 1) {
			if( IsInsert(1) == 1 ){ // 딜레이와 간격 안에 들어와 있지 않을 때만
				GameObject GoObj = Instantiate( GameObject.Find("GM").GetComponent<MonsterOrder>().MonsterTake(), Vector3.zero, Quaternion.identity) as GameObject;
				GoObj.GetComponent<MonsterMove>().FloorNowIndex = FightNowIndex; // 몬스터가 생성될 때 몬스터에게 정보 전달
				// Cuts the "(Clone)" suffix Unity adds, so the name checks below match. Prefab
				// names must have at least 5 characters or Substring throws.
				GoObj.name = GoObj.name.Substring(0, 5);
				// These two prefabs sit 0.04 higher than the pool.
				if(GoObj.name == "M_S05" || GoObj.name == "M_C01") {
					GoObj.transform.position = new Vector3(MonsterRightPool.transform.position.x, MonsterRightPool.transform.position.y + 0.04f, MonsterRightPool.transform.position.z);
				} else {
					GoObj.transform.position = MonsterRightPool.transform.position; // 몬스터 스폰시키기
				}
			}
		}
		else if (FightNowIndex%2 == 0 ) { // 현재 몬스터가 층 몬스터 가 아닐 때
			if( IsInsert(2) == 1 ){ // 딜레이와 간격 안에 들어와 있지 않을 때만
				GameObject GoObj = Instantiate( GameObject.Find("GM").GetComponent<MonsterOrder>().MonsterTake(), Vector3.zero, Quaternion.identity) as GameObject;
				GoObj.transform.position = MonsterLeftPool.transform.position; // 몬스터 스폰시키기
				GoObj.GetComponent<MonsterMove>().FloorNowIndex = FightNowIndex; // 몬스터가 생성될 때 몬스터에게 정보 전달
				GoObj.name = GoObj.name.Substring(0, 5);
				if(GoObj.name == "M_S05" || GoObj.name == "M_C01") {
					GoObj.transform.position = new Vector3(MonsterLeftPool.transform.position.x, MonsterLeftPool.transform.position.y + 0.04f, MonsterLeftPool.transform.position.z);
				} else {
					GoObj.transform.position = MonsterLeftPool.transform.position; // 몬스터 스폰시키기
				}
			}
		}
	}
	
	/// <summary>
	/// Returns 1 only when the delay has passed and no living monster on this floor is within
	/// MonsterSpace of the player side. Returns -1 otherwise, including for a dir other than 1 or
	/// 2.
	/// </summary>
	int IsInsert(int dir) {
		if(Time.time - OldTime < MonsterRegen) { return -1; } // 몬스터 생성 딜레이가 끝나지 않았다면 층이 비어 있어도 기다림
		if(dir == 1) { // 오른쪽 소환 가능한지 체크
			gos = GameObject.FindGameObjectsWithTag("MonsterTag");
			foreach (GameObject go in gos) { // 몬스터가 일정거리 이내에 있는지 검사
				if(FightNowIndex == go.GetComponent<MonsterMove>().FloorNowIndex && go.GetComponent<MonsterMove>().MonsterHp > 0) {
					// With MonsterSpace 1 and PlayerRight at x 5, a monster at x 4.5 gives 0.5 <
					// 1, so spawning waits.
					if( GameObject.Find("PlayerRight").transform.position.x - go.transform.position.x < MonsterSpace ) { // 현재 몬스터가 갈 수 있는 거리 상의 몬스터가 있다면 확인
						return -1; // return 0해서 소환을 장려해서는 안됨
					}
				}
			}
		// Reset only on success, so the delay counts from the last spawn.
		OldTime = Time.time; // 몬스터 생성 딜레이 리셋
		return 1;
		}
		else if(dir == 2) { // 왼쪽 소환 가능한지 체크
			gos = GameObject.FindGameObjectsWithTag("MonsterTag");
			foreach (GameObject go in gos) { // 몬스터가 일정거리 이내에 있는지 검사
				if(FightNowIndex == go.GetComponent<MonsterMove>().FloorNowIndex && go.GetComponent<MonsterMove>().MonsterHp > 0) {
					// Same test from PlayerLeft: blocks while monster x minus PlayerLeft x is
					// under MonsterSpace.
					if( GameObject.Find("PlayerLeft").transform.position.x - go.transform.position.x > (-1) * MonsterSpace ) { // 현재 몬스터가 갈 수 있는 거리 상의 몬스터가 있다면 확인
						return -1; // return 0해서 소환을 장려해서는 안됨
					}
				}
			}
		OldTime = Time.time; // 몬스터 생성 딜레이 리셋
		return 1;
		}
	return -1; // 위치가 검색되지 않았을 때
	}
	
	void MonsterStop() { // 몬스터 전부 멈추는 함수
		gos = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject go in gos) {
			go.SendMessage("MonsterStop");
		}
	}

	void MonsterAllStop() { // 몬스터 전부 멈추고 애니메이션 정지시키는 함수
		gos = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject go in gos) {
			go.SendMessage("MonsterStop");
			go.SendMessage("StopAni");
		}
	}
	
	void MonsterAllReGo() { // 몬스터 전부 다시 걷게 하는 함수
		gos = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject go in gos) {
			go.SendMessage("MonsterWalk");
		}
	}
	
	void MonsterDamaged(int InputDamage) { // 맨 앞 몬스터의 체력 감소시키기
		gos = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject go in gos) {
			// Only the first front monster found takes the damage.
			if(go.GetComponent<MonsterMove>().StateFront == 1) {
				go.SendMessage("MonsterDamaged", InputDamage);
				break;
			}
		}
	}

	/// <summary>
	/// Spawning is stopped first so no new monster misses the win message.
	/// </summary>
	void MonsterAllDown() { // 몬스터 전부 승리 처리시키기
		StateMakingMonster = 0; // 몬스터 생성 중지
		gos = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject go in gos) {
			go.SendMessage("MonsterWin");
		}
	}
	
	void MonsterAllDie() { // 몬스터 전부 삭제시키기
		StateMakingMonster = 0; // 몬스터 생성 중지
		gos = GameObject.FindGameObjectsWithTag("MonsterTag");
		foreach (GameObject go in gos) {
			go.SendMessage("DestoryMe2");
		}
	}

	void MonsterReMake() { // 몬스터 재생성 가능하게
		StateMakingMonster = 1;
	}
	
	public void MonsterMakeStop() { // 외부에서 몬스터 스폰 중지시키기
	 StateMakingMonster = 0;
	}
}
