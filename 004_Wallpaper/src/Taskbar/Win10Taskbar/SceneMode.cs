namespace Wallpaper.Taskbar.Win10Taskbar;

/// <summary>
/// What StartMenuHook sees of the shell menus: nothing, the start menu or search, or task view.
/// </summary>
public enum SceneMode
{
    Default,
    SearchMode,
    TaskViewMode
}
