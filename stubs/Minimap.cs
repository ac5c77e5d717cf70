// Replacement for the bought minimap: the marker and the map scale that the game sets; nothing is drawn.
using UnityEngine;

public class MapMarker : MonoBehaviour {
    public bool isActive;
    public Sprite markerSprite;
}

public class MapCanvasController : MonoBehaviour {
    public float scale = 2;
}
