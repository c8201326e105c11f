// Stand-in for UnityEngine's coroutine handles and yield instructions.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction {}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal object wait;
		internal int frameMark, stepMark;
		internal double until;
	}

	// Scaled game time: with timeScale 0 it does not finish.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction {}

	public sealed class WaitForEndOfFrame : YieldInstruction {}
}
