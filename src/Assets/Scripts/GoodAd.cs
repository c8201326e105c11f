using UnityEngine;

public class GoodAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Receives the string and ignores it.
    /// </summary>
    public void OnReceiveUser(string inputstr)
    {
    }


}
