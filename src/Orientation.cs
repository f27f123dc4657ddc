/// <summary>
/// Landscape comes first, so it is the default value of this enum.
/// </summary>
public enum Orientation
{
    Landscape,
    Portrait
}
