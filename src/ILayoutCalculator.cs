using UnityEngine;

public interface ILayoutCalculator
{
    Vector2 GetItemPosition(int index);

    Vector2 GetContentOffset();

    int GetContentBottom(int itemCount);

    /// <summary>
    /// The layout array is untyped; each implementer decides what it holds.
    /// </summary>
    void SetSlotLayout(object[] layout);
}
