/*
 * Binds the settings screen's toggle, dropdown and sliders to the display mode, music volume and
 * camera field of view. It keeps a GameSettings object in step so that object can be written to,
 * and read from, a JSON file under the persistent data path. OnEnable attaches the listeners,
 * fills the resolution list and then loads; because loading assigns values to the controls, their
 * listeners fire and apply the stored settings. The back button saves the object and switches from
 * the settings canvas to the menu canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public Toggle fullscreenToggle;
    public Dropdown resolutionDropdown;
    public Slider musicVolumeSlider;
    public Slider fovSlider;
    public Button backButton;
    public GameObject settingsObject;
    public GameObject menuObject;
    public Text fovLabel;

    public Camera cameraObject;
    public AudioSource musicSource;
    public Resolution[] resolutions;
    /// <summary>
    /// Replaced with a fresh default instance on every enable, then overwritten by the file if one
    /// exists.
    /// </summary>
    public GameSettings gameSettings;
    
    private void OnEnable()
    {
        gameSettings = new GameSettings();
        fullscreenToggle.onValueChanged.AddListener(delegate { OnFullScreenToggle();  });
        resolutionDropdown.onValueChanged.AddListener(delegate { OnResolutionChange(); });
        musicVolumeSlider.onValueChanged.AddListener(delegate { OnMusicVolumeLevelChange(); });
        fovSlider.onValueChanged.AddListener(delegate { OnFOVLevelChange(); });
        backButton.onClick.AddListener(() => OnApplyButtonClick());
       
        // Dropdown index i maps to resolutions[i] only because options are appended in this
        // array's order.
        resolutions = Screen.resolutions;
        foreach (Resolution resolution in resolutions)
        {     
            resolutionDropdown.options.Add(new Dropdown.OptionData(resolution.ToString()));          
        }
        
        // Runs after the listeners are attached so the loaded values are applied, not just shown.
        LoadSettings();
    }

    public void OnFullScreenToggle()
    {
        gameSettings.fullscreen = fullscreenToggle.isOn;
        Screen.SetResolution(Screen.width, Screen.height, fullscreenToggle.isOn);
        Debug.Log(Screen.fullScreen);
    }

    public void OnResolutionChange()
    {
        Screen.SetResolution(resolutions[resolutionDropdown.value].width, resolutions[resolutionDropdown.value].height, Screen.fullScreen);
        gameSettings.resolutionIndex = resolutionDropdown.value;
    }

    public void OnMusicVolumeLevelChange()
    {
        musicSource.volume = gameSettings.musicVolume = musicVolumeSlider.value;
    }

    public void OnFOVLevelChange()
    {
        Debug.Log(fovSlider.value);
        // The label shows the whole-number part, so 72.6 reads "Field Of View - 72", while the
        // camera gets the exact value.
        fovLabel.text = "Field Of View - " + Mathf.Floor(fovSlider.value).ToString();
        cameraObject.GetComponent<Camera>().fieldOfView = gameSettings.FOV = fovSlider.value;
    }

    public void OnFXVolumeLevelChange()
    {
        gameSettings.musicVolume = musicVolumeSlider.value;
    }

    public void OnApplyButtonClick()
    {
        SaveSettings();
        menuObject.GetComponent<Canvas>().enabled = true;
        settingsObject.GetComponent<Canvas>().enabled = false;
        Debug.Log("settings saved.");

    }

    public void SaveSettings()
    {
        string jsonData = JsonUtility.ToJson(gameSettings, true);
        System.IO.File.WriteAllText(Application.persistentDataPath + "/gamesettings.json", jsonData);
    }

    public void LoadSettings()
    {
        if(System.IO.File.Exists(Application.persistentDataPath + "/gamesettings.json"))
        {
            gameSettings = JsonUtility.FromJson<GameSettings>(System.IO.File.ReadAllText(Application.persistentDataPath + "/gamesettings.json"));

            fullscreenToggle.isOn = gameSettings.fullscreen;
            resolutionDropdown.value = gameSettings.resolutionIndex;
            musicVolumeSlider.value = gameSettings.musicVolume;
            fovSlider.value = gameSettings.FOV;

            resolutionDropdown.RefreshShownValue();
        }
        else
        {
            // With no file yet, the default values are written so later loads find one.
            SaveSettings();
        }
    }
}
