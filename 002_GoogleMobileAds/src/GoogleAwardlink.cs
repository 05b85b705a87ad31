/*
 * Holds compile-time string constants naming achievements for point totals, ant and ant-queen
 * counts and a near-death event, plus one top-score leaderboard. The class is static with no state
 * or methods, so callers only read these fields; being const, their values are copied into each
 * calling assembly at build time, so changing one means rebuilding those callers.
 */
using UnityEngine;

public static  class GoogleAwardlink
{



public const string achievement_near_death_award = "ACHIEVEMENT_ID_NEAR_DEATH_AWARD";

public const string achievement_1500_points_award = "ACHIEVEMENT_ID_1500_POINTS_AWARD";

public const string achievement_30_ant_queen_award = "ACHIEVEMENT_ID_30_ANT_QUEEN_AWARD";


public const string achievement_5000_points_award = "ACHIEVEMENT_ID_5000_POINTS_AWARD";

public const string achievement_ant_queen_award = "ACHIEVEMENT_ID_ANT_QUEEN_AWARD";


public const string achievement_3000_points_award = "ACHIEVEMENT_ID_3000_POINTS_AWARD";


public const string achievement_70_ant_award = "ACHIEVEMENT_ID_70_ANT_AWARD";


/// <summary>
/// The only leaderboard key here; every other constant is an achievement key.
/// </summary>
public const string leaderboard_top_score = "LEADERBOARD_ID_TOP_SCORE";


public const string achievement_4000_points_award = "ACHIEVEMENT_ID_4000_POINTS_AWARD";


public const string achievement_60_ant_queen_award = "ACHIEVEMENT_ID_60_ANT_QUEEN_AWARD";


public const string achievement_10_ant_award = "ACHIEVEMENT_ID_10_ANT_AWARD";


public const string achievement_300_ant_award = "ACHIEVEMENT_ID_300_ANT_AWARD";

public const string achievement_200_ant_award = "ACHIEVEMENT_ID_200_ANT_AWARD";

public const string achievement_2400_points_award = "ACHIEVEMENT_ID_2400_POINTS_AWARD";

public const string achievement_120_ant_queen_award = "ACHIEVEMENT_ID_120_ANT_QUEEN_AWARD";

public const string achievement_3500_points_award = "ACHIEVEMENT_ID_3500_POINTS_AWARD";

public const string achievement_1000_points_award = "ACHIEVEMENT_ID_1000_POINTS_AWARD";

public const string achievement_30_ant_award = "ACHIEVEMENT_ID_30_ANT_AWARD";

/// <summary>
/// Point-total keys run from 500 up to 6000 and are not declared in numeric order.
/// </summary>
public const string achievement_500_points_award = "ACHIEVEMENT_ID_500_POINTS_AWARD";

public const string achievement_6000_points_award = "ACHIEVEMENT_ID_6000_POINTS_AWARD";

public const string achievement_1300_points_award = "ACHIEVEMENT_ID_1300_POINTS_AWARD";

public const string achievement_1800_points_award = "ACHIEVEMENT_ID_1800_POINTS_AWARD";





}
