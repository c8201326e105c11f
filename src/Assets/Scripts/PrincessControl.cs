using UnityEngine;

public class PrincessControl : MonoBehaviour {

	public string[] CardNames; // 공주 카드 이미지 (Card/ 아래)

	// 25층마다 한 장: 클리어한 층의 카드를 모은 것으로 저장
	public string CalculatePrincess (int floor) {
		string card = CardNames[(Mathf.Max (floor / 25, 1) - 1) % CardNames.Length];
		PlayerPrefs.SetInt ("Princess_" + card, 1);
		return card;
	}

	public void testCalculatePrincess (int floor) {
		Debug.Log ("Princess " + CalculatePrincess (floor));
	}

	// PrincessSet: 0번은 배경, 그 뒤로 카드 순서대로
	public void PrincessOpen () {
		GameObject PrincessSet = GameObject.Find ("PrincessSet");
		PrincessSet.transform.GetChild (0).gameObject.SetActive (true);
		for (int i = 0; i < CardNames.Length; i++) {
			PrincessSet.transform.GetChild (i + 1).gameObject.SetActive (PlayerPrefs.GetInt ("Princess_" + CardNames[i]) == 1);
		}
	}
}
