/*
 * Keeps the player's save data in Unity's PlayerPrefs through static getter and setter pairs.
 * Ints, floats and strings go straight to the matching PlayerPrefs call, while bools pass through
 * GetBool and SetBool. Keys are the private constants below, except the five per-grade keys, which
 * are built by appending the grade number to one prefix, and the graphic quality key, which
 * belongs to PlayerPrefManager. Nothing in this class calls PlayerPrefs.Save, so a write is held
 * by PlayerPrefs until it saves.
 */
using UnityEngine;

/// <summary>
/// The player's progress, purchases and settings, one PlayerPrefs key per value. A key never
/// written reads as 0, false or "", and bools are stored as 1 / 0. Where a getter and its setter
/// carry different names, they still share one key.
/// </summary>
public static class PlayerPrefsHelper
{
    /// <summary>
    /// Each string is the stored key name. Changing one makes data saved under the old name read as
    /// never written.
    /// </summary>
    const string COINS = "COINS";
    const string GOLD = "GOLD";
    const string GAME_OPEN_COUNT = "GAME_OPEN_COUNT";
    const string SOUND = "SOUND";
    const string MUSIC = "MUSIC";
    const string XP_LEVEL = "XP_LEVEL";

    const string ACTIVE_GRADE = "ACTIVE_GRADE";
    /// <summary>
    /// Used only as a prefix. The grade methods append 1 to 5, so no value is stored under this
    /// exact key.
    /// </summary>
    const string GRADE_LAST_MISSION = "GRADE_LAST_MISSION";

    const string MISSION_INDEX = "MISSION_INDEX";
    const string CURRENT_MISSION = "CURRENT_MISSION";
    const string COMPLETED_INDEX = "COMPLETED_INDEX";
    const string MISSION_LOCK_INDEX = "MISSION_LOCK_INDEX";
    const string CURRENT_MISSION_NAME = "CURRENT_MISSION_NAME";
    const string AEROPLANE = "AEROPLANE";
    const string MISSION_TYPE = "MISSION_TYPE";
    const string MISSION_COMPLETE_COUNTER = "MISSION_COMPLETE_COUNTER";
    const string X_POS = "X_POS";

    const string ACTIVE_PANEL = "ACTIVE_PANEL";
    const string PREV_PANEL = "PREV_PANEL";
    const string LEVEL_SELECT = "LEVEL_SELECT";
    const string MENU_TUTORIAL_VISIT = "MENU_TUTORIAL_VISIT";
    const string SWIPE_TUTORIAL_VISIT = "SWIPE_TUTORIAL_VISIT";

    const string SPECIAL_OFFER = "SPECIAL_OFFER";
    const string REMOVE_ADS_OFFER = "REMOVE_ADS_OFFER";
    const string FULL_GAME_OFFER = "FULL_GAME_OFFER";
    const string GOLD_PACK_OFFER = "GOLD_PACK_OFFER";
    const string PLATINUM_PACK_OFFER = "PLATINUM_PACK_OFFER";
    const string MISSIONS_OFFER = "MISSIONS_OFFER";
    const string PLANE_OFFER = "PLANE_OFFER";

    const string GAME_VERSION = "GAME_VERSION";

    static bool GetBool(string key)
    {
        // Only an exact 1 reads as true. Any other stored int, such as 2 or -1, reads as false, as
        // does an unwritten key.
        return PlayerPrefs.GetInt(key) == 1;
    }

    static void SetBool(string key, bool value)
    {
        // Writes into the int store, so the key must be read back with GetInt (through GetBool) to
        // see it.
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    #region Currency, sound and XP

    /// <summary>
    /// A plain pass-through with no clamp or check. A negative or overflowed total is stored as
    /// given, so a caller spending coins or gold must check the balance first.
    /// </summary>
    public static int GetCoins() { return PlayerPrefs.GetInt(COINS); }
    public static void SetCoins(int value) { PlayerPrefs.SetInt(COINS, value); }

    // Gold is the diamond currency.
    public static int GetGold() { return PlayerPrefs.GetInt(GOLD); }
    public static void SetGold(int value) { PlayerPrefs.SetInt(GOLD, value); }

    public static int getGameOpenCount() { return PlayerPrefs.GetInt(GAME_OPEN_COUNT); }
    /// <summary>
    /// The count is not incremented here. A caller reads it, adds one and writes the sum back.
    /// </summary>
    public static void setGameOpenCount(int value) { PlayerPrefs.SetInt(GAME_OPEN_COUNT, value); }

    /// <summary>
    /// A fresh install reads false for sound and music, and stays false until some caller writes
    /// true.
    /// </summary>
    public static bool getSound() { return GetBool(SOUND); }
    public static void setSound(bool value) { SetBool(SOUND, value); }

    public static bool getMusic() { return GetBool(MUSIC); }
    public static void setMusic(bool value) { SetBool(MUSIC, value); }

    public static int getXPLevel() { return PlayerPrefs.GetInt(XP_LEVEL); }
    public static void setXPLevel(int value) { PlayerPrefs.SetInt(XP_LEVEL, value); }

    #endregion

    #region Grades

    // 0-based grade.
    public static int getActiveGrade() { return PlayerPrefs.GetInt(ACTIVE_GRADE); }
    public static void setActiveGrade(int grade) { PlayerPrefs.SetInt(ACTIVE_GRADE, grade); }

    // The last mission played in each grade, as its position 0..5 within the grade; key
    // "GRADE_LAST_MISSION1" for grade 1 and so on.
    public static int getLastMissionPlayedGrade1() { return PlayerPrefs.GetInt(GRADE_LAST_MISSION + 1); }
    /// <summary>
    /// These keys number the grades from 1, while getActiveGrade above stores a 0-based grade. No
    /// method takes the grade as a parameter, so each grade needs its own pair.
    /// </summary>
    public static void setGrade1LastMission(int position) { PlayerPrefs.SetInt(GRADE_LAST_MISSION + 1, position); }

    public static int getLastMissionPlayedGrade2() { return PlayerPrefs.GetInt(GRADE_LAST_MISSION + 2); }
    public static void setGrade2LastMission(int position) { PlayerPrefs.SetInt(GRADE_LAST_MISSION + 2, position); }

    public static int getLastMissionPlayedGrade3() { return PlayerPrefs.GetInt(GRADE_LAST_MISSION + 3); }
    public static void setGrade3LastMission(int position) { PlayerPrefs.SetInt(GRADE_LAST_MISSION + 3, position); }

    public static int getLastMissionPlayedGrade4() { return PlayerPrefs.GetInt(GRADE_LAST_MISSION + 4); }
    public static void setGrade4LastMission(int position) { PlayerPrefs.SetInt(GRADE_LAST_MISSION + 4, position); }

    public static int getLastMissionPlayedGrade5() { return PlayerPrefs.GetInt(GRADE_LAST_MISSION + 5); }
    public static void setGrade5LastMission(int position) { PlayerPrefs.SetInt(GRADE_LAST_MISSION + 5, position); }

    #endregion

    #region Missions

    // 0-based index into MissionContainer.allMissionsConfig of the mission chosen in the menu.
    public static int getMissionIndex() { return PlayerPrefs.GetInt(MISSION_INDEX); }
    /// <summary>
    /// A separate key from the 1-based mission number below, so setting one leaves the other
    /// unchanged.
    /// </summary>
    public static void setMissionIndex(int index) { PlayerPrefs.SetInt(MISSION_INDEX, index); }

    // 1-based mission number: 1 is the tutorial, 0 free flight. It is the index into
    // Missions.m_AllMissionObject.
    public static int getCurrentMission() { return PlayerPrefs.GetInt(CURRENT_MISSION); }
    public static void setCurrentMission(int mission) { PlayerPrefs.SetInt(CURRENT_MISSION, mission); }

    // Highest completed 0-based mission index.
    public static int getIndex() { return PlayerPrefs.GetInt(COMPLETED_INDEX); }
    /// <summary>
    /// An unwritten key reads 0, which cannot be told apart from a save where mission index 0 is
    /// the highest completed.
    /// </summary>
    public static void setIndex(int index) { PlayerPrefs.SetInt(COMPLETED_INDEX, index); }

    public static int getMissionLockIndex() { return PlayerPrefs.GetInt(MISSION_LOCK_INDEX); }
    public static void setMissionLockIndex(int index) { PlayerPrefs.SetInt(MISSION_LOCK_INDEX, index); }

    public static string getCurrentMissionName() { return PlayerPrefs.GetString(CURRENT_MISSION_NAME); }
    public static void setCurrentMissionName(string name) { PlayerPrefs.SetString(CURRENT_MISSION_NAME, name); }

    // Index into AeroplanesContainer.Aeroplanes.
    public static int getAeroplane() { return PlayerPrefs.GetInt(AEROPLANE); }
    public static void setAeroplane(int index) { PlayerPrefs.SetInt(AEROPLANE, index); }

    public static int getMissionType() { return PlayerPrefs.GetInt(MISSION_TYPE); }
    public static void setMissionType(int type) { PlayerPrefs.SetInt(MISSION_TYPE, type); }

    public static int getMissionCompleteCounter() { return PlayerPrefs.GetInt(MISSION_COMPLETE_COUNTER); }
    public static void setMissionCompleteCounter(int value) { PlayerPrefs.SetInt(MISSION_COMPLETE_COUNTER, value); }

    public static float getXPos() { return PlayerPrefs.GetFloat(X_POS); }
    /// <summary>
    /// Stored with SetFloat, so an unwritten key reads 0f.
    /// </summary>
    public static void setXPos(float x) { PlayerPrefs.SetFloat(X_POS, x); }

    #endregion

    #region Menu

    // Indexes into MainMenuManager.m_Panels.
    public static int getActivePanel() { return PlayerPrefs.GetInt(ACTIVE_PANEL); }
    /// <summary>
    /// An unwritten key reads 0, which is Constant.Panel.MainMenu, so a fresh install opens on the
    /// main menu panel.
    /// </summary>
    public static void setActivePanel(int index) { PlayerPrefs.SetInt(ACTIVE_PANEL, index); }

    public static int GetPrevPanel() { return PlayerPrefs.GetInt(PREV_PANEL); }
    /// <summary>
    /// Also reads 0, the main menu panel, until a previous panel is written.
    /// </summary>
    public static void SetPrevPanel(int index) { PlayerPrefs.SetInt(PREV_PANEL, index); }

    public static bool getIsLevelSelectBool() { return GetBool(LEVEL_SELECT); }
    public static void setIsLevelSelectBool(bool value) { SetBool(LEVEL_SELECT, value); }

    public static bool getIsMenuTurorialVisit() { return GetBool(MENU_TUTORIAL_VISIT); }
    public static void setMenuTutorialVisit(bool value) { SetBool(MENU_TUTORIAL_VISIT, value); }

    public static bool getIsSwipeTurorialVisit() { return GetBool(SWIPE_TUTORIAL_VISIT); }
    public static void setSwipeTutorialVisit(bool value) { SetBool(SWIPE_TUTORIAL_VISIT, value); }

    // 0 low, 1 high, 2 ultra, under the key saves already use.
    public static int getGraphicQuality() { return PlayerPrefs.GetInt(PlayerPrefManager.Graphic_Quality); }
    /// <summary>
    /// The key string comes from PlayerPrefManager.Graphic_Quality, so this pair and any code in
    /// that class reading the same constant share one stored value.
    /// </summary>
    public static void setGraphicQuality(int quality) { PlayerPrefs.SetInt(PlayerPrefManager.Graphic_Quality, quality); }

    #endregion

    #region Offers bought

    public static bool getSpecialOffer() { return GetBool(SPECIAL_OFFER); }
    public static void setSpecialOffers(bool value) { SetBool(SPECIAL_OFFER, value); }

    public static bool getRemoveAdsOffer() { return GetBool(REMOVE_ADS_OFFER); }
    public static void setRemoveAdsOffers(bool value) { SetBool(REMOVE_ADS_OFFER, value); }

    public static bool getFullGameOffer() { return GetBool(FULL_GAME_OFFER); }
    public static void setFullGameOffer(bool value) { SetBool(FULL_GAME_OFFER, value); }

    public static bool getGoldPackOffer() { return GetBool(GOLD_PACK_OFFER); }
    public static void setGoldPackOffer(bool value) { SetBool(GOLD_PACK_OFFER, value); }

    public static bool getPlatinumPackOffer() { return GetBool(PLATINUM_PACK_OFFER); }
    public static void setPlatinumPackOffer(bool value) { SetBool(PLATINUM_PACK_OFFER, value); }

    /// <summary>
    /// The missions and plane offers have no setter in this class, so these two keys are only read
    /// here.
    /// </summary>
    public static bool getMissionsOffer() { return GetBool(MISSIONS_OFFER); }

    public static bool getPlaneOffer() { return GetBool(PLANE_OFFER); }

    #endregion

    // The version whose data was last written; 0 on a fresh install, so the saved lists are built.
    public static float getGameVersion() { return PlayerPrefs.GetFloat(GAME_VERSION); }
    /// <summary>
    /// Stored as a float, so versions compare numerically. For example, 1.10 is the same value as
    /// 1.1, and is lower than 1.9.
    /// </summary>
    public static void setGameVersion(float version) { PlayerPrefs.SetFloat(GAME_VERSION, version); }
}
