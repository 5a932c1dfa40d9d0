using UnityEngine;

/// <summary>
/// The game's build settings: registers each scene's layout under its build index
/// (1 = main menu, 2 = gameplay). The host and the tests call RegisterAll before loading.
/// </summary>
public static class SceneLayouts
{
    public static void RegisterAll()
    {
        Engine.RegisterScene(1, "MainMenu", MenuLayout.Build);
        Engine.RegisterScene((int)Scenes.Gameplay, "Gameplay", GameplayLayout.Build);
    }
}
