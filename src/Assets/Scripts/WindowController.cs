/*
 * Runs one round: it spawns fires or people into free windows on a shrinking timer, tracks which
 * windows are taken, keeps score and shows the result screen when the round ends. Spawned
 * characters get their window index and call back reliseWindow, Water and SetStop. Music follows
 * the same saved "sound" flag as the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WindowController : MonoBehaviour
{
    public Transform[] windows;
    private float sponInterval = 3f;
    private float nextSpwonTime;

    /// <summary>
    /// One flag per window; true means the window is empty and can take a spawn.
    /// </summary>
    bool[] usableWindow;
    public GameObject Fire;
    public GameObject person;
    public Text pointShowWindow;
    int point;
    public GameObject ResultScreen;
    public Text score;
    public GameObject source;
    GameObject soundSource;
    public GameObject[] water;

    bool stop;
    bool mute;
    // Start is called before the first frame update
    void Start()
    {
        nextSpwonTime = Time.time + 2f;
        stop = false;
        usableWindow = new bool[windows.Length];
        for (int i = 0; i < windows.Length; i++)
        {
            usableWindow[i] = true;    
        }

        soundSource = Instantiate(source);

        if (PlayerPrefs.GetInt("sound", 0) == 1)
        {
            mute = true;
            soundSource.SetActive(false);
        }
        else
        {
            mute = false;
            soundSource.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!stop) 
        {
            if (Time.time > nextSpwonTime)
            {
                int i;
                int count=0;
                do
                {
                    // Picks an index from 0 to 11, so windows must hold at least 12 entries.
                    i = Random.Range(0, 12);
                    // If 11 picks in a row land on taken windows, the round ends instead of
                    // waiting for one to free up.
                    if (count > 10)
                    {
                        SetStop();
                        return;
                    }
                    count++;
                }
                while (!usableWindow[i]);
                // Values 11 to 99 spawn a fire and 0 to 10 a person, so about 89% of spawns are
                // fires.
                if (Random.Range(0, 100) > 10)
                {
                    var character = Instantiate(Fire, windows[i]);
                    character.GetComponent<SelfDestroyCharacter>().windowpos(i);
                }
                else
                {
                    var character = Instantiate(person, windows[i]);
                    character.GetComponent<peopleCintroller>().windowpos(i);
                }
                // The gap shrinks by 0.1 per spawn (2.9, 2.8 and so on) until it reaches roughly
                // 0.4.
                if (sponInterval > 0.4)
                {
                    sponInterval -= 0.1f;
                }
                // Adding to the last scheduled time rather than the current time keeps the spawn
                // rhythm steady when a frame runs late.
                nextSpwonTime += sponInterval;
                usableWindow[i] = false;
            }
        }
    }

    public void SetStop() 
    {
        stop = true;
        var character = GameObject.FindGameObjectsWithTag("Fire");
        ResultScreen.SetActive(true);
        score.text = "Your Score is \n " + point;
        foreach (GameObject i in character)
        {
            i.GetComponent<SelfDestroyCharacter>().disable();
        }
    }
    public void reliseWindow(int i) 
    {
        point++;
        usableWindow[i] = true;
        pointShowWindow.text = "Points:" + point;
    }

    public void Water(int i)
    {
        water[i].GetComponent<Animator>().SetTrigger("Show");

        if (!mute)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void mainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void restart()
    {
        SceneManager.LoadScene(1);
    }
}
