/*
 * Sets up the menu's music object and mute button from the saved "sound" preference. The button
 * toggles and saves that preference, and play loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    AsyncOperation async;
    public Image sounds;
    public Sprite soundOn;
    public Sprite soundOff;
    public GameObject source;
    GameObject soundSource;

    // Start is called before the first frame update
    void Start()
    {
        
        soundSource = Instantiate(source);

        // A stored 1 means muted; a missing key reads as 0, so sound starts on.
        if (PlayerPrefs.GetInt("sound", 0) == 1)
        {
            sounds.sprite = soundOff;
            soundSource.SetActive(false);
        }
        else
        {
            sounds.sprite = soundOn;
            soundSource.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void play()
    {
        SceneManager.LoadScene(1);
    }

    public void sound()
    {
        // Flips the stored flag and updates the sprite and music object together so they stay in
        // step.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            sounds.sprite = soundOff;
            soundSource.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            sounds.sprite = soundOn;
            soundSource.SetActive(true);
        }
    }
}
