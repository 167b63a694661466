// Stand-in for the Game Center bridge (CallNativeCode, native iOS code in the game): Game Center
// is a sign-in and leaderboard service, not rebuilt here, so this only prints what it is sent.
using UnityEngine;

public class CallNativeCode
{
	public static void GC_SendLeaderboard(string board, ulong score)
	{
		MonoBehaviour.print("GC_SendLeaderboard " + board + " " + score);
	}
}
