/// <summary>
/// Holds compile-time string identifiers for eight per-location leaderboards and one achievement;
/// as const fields, their values are built into each calling assembly, so changing one requires
/// rebuilding those callers.
/// </summary>
public static class VietnameseRoad
{
    public const string leaderboard_ha_long_leaderboard = "YOUR_LEADERBOARD_ID_HA_LONG";
    /// <summary>
    /// The only achievement identifier here; every other constant names a leaderboard.
    /// </summary>
    public const string achievement_vnr_ = "YOUR_ACHIEVEMENT_ID";
    public const string leaderboard_tay_nguyen_leaderboard = "YOUR_LEADERBOARD_ID_TAY_NGUYEN";
    public const string leaderboard_hanoi_leaderboard = "YOUR_LEADERBOARD_ID_HANOI";
    public const string leaderboard_sa_pa_leaderboard = "YOUR_LEADERBOARD_ID_SA_PA";
    public const string leaderboard_ho_chi_minh_leaderboard = "YOUR_LEADERBOARD_ID_HO_CHI_MINH";
    public const string leaderboard_hue_leaderboard = "YOUR_LEADERBOARD_ID_HUE";
    public const string leaderboard_phu_quoc_leaderboard = "YOUR_LEADERBOARD_ID_PHU_QUOC";
    public const string leaderboard_da_nang_leaderboard = "YOUR_LEADERBOARD_ID_DA_NANG";

}
