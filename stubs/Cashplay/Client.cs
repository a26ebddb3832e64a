// Stand-in for the Cashplay paid-tournament service (billing): no paid game is found unless a test's own call says the player paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cashplay
{
	public static class Client
	{
		static long paidGameId;
		public static event Action<long> GameFound;
		public static readonly List<int> ReportedScores = new List<int> ();
		public static int Forfeits;

		/// <summary>For a test alone: the player paid for the game with this id (0: nothing paid).</summary>
		public static void SetPaidGame (long gameId) { paidGameId = gameId; }

		public static void FindGame ()
		{
			Debug.Log ("Cashplay.FindGame");
			if (paidGameId == 0) { Debug.Log ("Cashplay: no paid game"); return; }
			if (GameFound != null) GameFound (paidGameId);
		}

		public static void ForfeitGame ()
		{
			Forfeits++;
			Debug.Log ("Cashplay.ForfeitGame");
		}

		public static void ReportScore (int score)
		{
			ReportedScores.Add (score);
			Debug.Log ("Cashplay.ReportScore " + score);
		}
	}
}
