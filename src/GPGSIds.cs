/// <summary>
/// Holds 20 string constants that serve as identifiers: 19 for achievements and one,
/// leaderboard_score, for a leaderboard. The achievements cover score thresholds of 20, 50 and 100,
/// counts of games played (200, 500, 1000), unlocking squares of the normal and country kinds, and
/// social actions. Because these are const fields, callers compile the values into their own code.
/// Changing a value therefore needs those callers to be rebuilt, and each value must match the
/// identifier registered with the service that receives it.
/// </summary>
public static class GPGSIds {
	public const string achievement_share_your_score_on_facebook = "ACHIEVEMENT_ID_SHARE_YOUR_SCORE_ON_FACEBOOK";
	public const string achievement_all_squares_unlock = "ACHIEVEMENT_ID_ALL_SQUARES_UNLOCK";
	public const string achievement_rate_us = "ACHIEVEMENT_ID_RATE_US";
	public const string achievement_score_50 = "ACHIEVEMENT_ID_SCORE_50";
	public const string achievement_like_us_on_facebook = "ACHIEVEMENT_ID_LIKE_US_ON_FACEBOOK";
	public const string achievement_5_deaths = "ACHIEVEMENT_ID_5_DEATHS";
	public const string achievement_first_country_square_unlock = "ACHIEVEMENT_ID_FIRST_COUNTRY_SQUARE_UNLOCK";
	public const string achievement_beating_high_score = "ACHIEVEMENT_ID_BEATING_HIGH_SCORE";
	public const string achievement_follow_on_twitter = "ACHIEVEMENT_ID_FOLLOW_ON_TWITTER";
	public const string achievement_all_country_square_unlock = "ACHIEVEMENT_ID_ALL_COUNTRY_SQUARE_UNLOCK";
	public const string achievement_more_than_1000_games_played = "ACHIEVEMENT_ID_MORE_THAN_1000_GAMES_PLAYED";
	public const string achievement_first_normal_square_unlock = "ACHIEVEMENT_ID_FIRST_NORMAL_SQUARE_UNLOCK";
	public const string achievement_10_games_in_a_row = "ACHIEVEMENT_ID_10_GAMES_IN_A_ROW";
	public const string leaderboard_score = "LEADERBOARD_ID_SCORE";
	public const string achievement_score_20 = "ACHIEVEMENT_ID_SCORE_20";
	public const string achievement_credits = "ACHIEVEMENT_ID_CREDITS";
	public const string achievement_more_than_500_games_played = "ACHIEVEMENT_ID_MORE_THAN_500_GAMES_PLAYED";
	public const string achievement_all_normal_square_unlock = "ACHIEVEMENT_ID_ALL_NORMAL_SQUARE_UNLOCK";
	public const string achievement_more_than_200_games_played = "ACHIEVEMENT_ID_MORE_THAN_200_GAMES_PLAYED";
	public const string achievement_score_100 = "ACHIEVEMENT_ID_SCORE_100";
}
