/// <summary>
/// Keeps the parallax layer name in one shared static string.
/// </summary>
public static class DefineLayerName
{
    public static readonly string ParallaxLayer = "Parallax";
}
