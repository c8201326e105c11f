// Stand-in for the Tapjoy offer wall on the object TapjoyPlugin, an ad service: prints what it is asked.
using UnityEngine;

public class TapjoyPlugin : MonoBehaviour
{
	void TapjoyOpen() { Engine.Log("Tapjoy: offer wall opened"); }
	void TapjoyPopUpClose() { Engine.Log("Tapjoy: offer wall closed"); }
}
