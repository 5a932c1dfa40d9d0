/// <summary>
/// Control scheme values as PauseManager stores them under PlayerPrefManager.Joystick_State, and
/// the index of each scheme's graphic in the settings panels' m_ControlScheme, where
/// SettingsManager stores 1 for element 1.
/// </summary>
public enum JoystickState
{
    FIXED = 0,
    TILT = 1
}

/// <summary>
/// The setting rows a settings panel's CheckType receives, numbered as in SettingsManager.
/// </summary>
public enum Settings
{
    ControlScheme = 5
}

/// <summary>
/// Build indexes of the scenes.
/// </summary>
public enum Scenes
{
    Gameplay = 2
}

/// <summary>
/// Indexes into AeroplanesContainer.Aeroplanes.
/// </summary>
public enum PlaneTypes
{
    // The amphibian, which MissionFailedManager recommends for water missions.
    SWL = 9
}

public static class Constant
{
    /// <summary>
    /// Indexes into MainMenuManager.m_Panels.
    /// </summary>
    public enum Panel
    {
        MainMenu = 0,
        modeSelection = 1,
        Settings = 8,
        career = 9,
        arcade = 10
    }
}

public static class EndGameManager
{
    /// <summary>
    /// Mission slots, the 0-based index into MissionContainer.allMissionsConfig, that mission
    /// classes pass to MissionCompleteManager.MISSION_COMPLETE.
    /// </summary>
    public enum missioNumber
    {
        Mission12 = 12,
        Mission17 = 17,
        Mission23 = 23,
        Mission28 = 28,
        Mission29 = 29
    }
}
