using UnityEngine;

/// <summary>
/// Start is empty, so this component adds no runtime behaviour.
/// </summary>
public class AttackButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
}
