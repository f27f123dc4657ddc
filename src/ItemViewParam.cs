using UnityEngine;

/// <summary>
/// Plain data; size and position are 2D while scale keeps a z component.
/// </summary>
public class ItemViewParam
{
    public string Name;
    public Vector2 size;
    public Vector3 scale;
    public Vector2 position;
    public bool Expanded;
}
