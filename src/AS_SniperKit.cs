using UnityEngine;

public static class AS_SniperKit
{
    /// <summary>
    /// Static and shared by every scene. It stays null until something assigns it.
    /// </summary>
    public static AS_Environment Environment;   //reference of the Environment asset
}
