// Stand-in for the GameFeat icon ads on the object GameFeat, an ad service: prints what it is asked.
using UnityEngine;

public class GameFeat : MonoBehaviour
{
	void GameFeatIconOpen() { Engine.Log("GameFeat: icons shown"); }
	void GameFeatIconClose() { Engine.Log("GameFeat: icons hidden"); }
}
