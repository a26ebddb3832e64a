/*
 * Holds the string constants the game passes to Play Games calls as identifiers for its events,
 * achievements and challenge leaderboard, along with the app's package name. Referencing these
 * constants keeps each ID in one place instead of repeating literal strings.
 */
namespace CarBreak
{
	public static class GPGSIds
	{
		public const string event_play_challenge = "YOUR_EVENT_PLAY_CHALLENGE_ID";

		public const string event_play_multiplayer = "YOUR_EVENT_PLAY_MULTIPLAYER_ID";

		/// <summary>
		/// Unlike the other members, this is the app's package name rather than an event,
		/// achievement or leaderboard ID.
		/// </summary>
		public const string package_name = "com.qualerel.carbreak";

		public const string achievement_stage_2_unlocked = "YOUR_ACHIEVEMENT_STAGE_2_UNLOCKED_ID";

		public const string event_play_level = "YOUR_EVENT_PLAY_LEVEL_ID";

		public const string achievement_stage_3_unlocked = "YOUR_ACHIEVEMENT_STAGE_3_UNLOCKED_ID";

		public const string achievement_social_player = "YOUR_ACHIEVEMENT_SOCIAL_PLAYER_ID";

		public const string achievement_the_first_record = "YOUR_ACHIEVEMENT_THE_FIRST_RECORD_ID";

		public const string achievement_stage_4_unlocked = "YOUR_ACHIEVEMENT_STAGE_4_UNLOCKED_ID";

		public const string leaderboard_challenge_high_score = "YOUR_LEADERBOARD_CHALLENGE_HIGH_SCORE_ID";

		public const string achievement_rookie = "YOUR_ACHIEVEMENT_ROOKIE_ID";
	}
}
