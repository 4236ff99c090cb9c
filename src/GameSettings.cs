using UnityEngine;

/// <summary>
/// Serializable so Unity's serializer can store and restore these fields.
/// </summary>
[System.Serializable]
public class GameSettings
{
    public bool fullscreen;
    public int resolutionIndex;

    // The engine's own defaults, so a first run saves an unmuted volume and the usual field of view.
    public float musicVolume = 1f;
    public float FXVolume;
    public float FOV = 60f;
}
