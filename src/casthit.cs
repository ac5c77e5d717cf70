#pragma warning disable 0162

using UnityEngine;

/// <summary>
/// Nine screen regions forming a 3×3 grid.
/// </summary>
public enum TouchPosition {
    
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight
}

/// <summary>
/// A value type, so changes to a copy aren't shared.
/// </summary>
struct casthit
{
    public int index;           //action index in the list
    public float distance;      //raycast hit distance
    public string name;         //action name
}

#pragma warning restore 0162
