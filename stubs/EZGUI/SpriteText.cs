// Stand-in for EZ GUI's SpriteText: a floating label that holds its text.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text = "";
}
