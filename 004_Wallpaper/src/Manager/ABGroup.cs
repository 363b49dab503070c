namespace Wallpaper.Manager
{
    /// <summary>
    /// A/B 分组：ABTestAccountHelper 中的角色 "a" / "b"
    /// </summary>
    public enum ABGroup
    {
        A,
        B
    }
}
