// Stand-in for the Nextpeer tournament server: a tournament starts at once and scores are recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Nextpeer
{
	public static event Action DidStartTournament;
	public static readonly List<uint> ReportedScores = new List<uint> ();
	public static readonly List<uint> FinalScores = new List<uint> ();

	public static void LaunchDashboard ()
	{
		Debug.Log ("Nextpeer.LaunchDashboard");
		if (DidStartTournament != null) DidStartTournament ();
	}

	public static void ReportScoreForCurrentTournament (uint score)
	{
		ReportedScores.Add (score);
		Debug.Log ("Nextpeer.ReportScoreForCurrentTournament " + score);
	}

	public static void ReportControlledTournamentOverWithScore (uint score)
	{
		FinalScores.Add (score);
		Debug.Log ("Nextpeer.ReportControlledTournamentOverWithScore " + score);
	}
}
