using UnityEngine;

/// <summary>
/// Serializable so Unity's serializer can store and restore these fields.
/// </summary>
[System.Serializable]
public class GameSettings
{
    public bool fullscreen;
    public int resolutionIndex;

    public float musicVolume;
    public float FXVolume;
    public float FOV;
}
