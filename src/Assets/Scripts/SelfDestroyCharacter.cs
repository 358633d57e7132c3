/*
 * Drives one fire in a window: it reddens over time and ends the round if its time runs out. A
 * click frees its window, scores a point, plays that window's water effect and removes it.
 */
using UnityEngine;

public class SelfDestroyCharacter : MonoBehaviour
{
    public int maxLife;
    private float endTime;
    private float t;
    public SpriteRenderer sprite;
    private WindowController windowController;
    private float i;
    bool end;

    int pos;

    // Start is called before the first frame update.
    void Start()
    {
        // maxLife is in seconds; for example, 5 gives five seconds from Start before the fire
        // burns out.
        endTime = Time.time + maxLife;
        sprite = GetComponent<SpriteRenderer>();
        windowController = GameObject.Find("Window").GetComponent<WindowController>();
        i = 0f;
        end = false;
    }

    // Update is called once per frame.
    void Update()
    {
    }

    private void FixedUpdate()
    {
        if (!end)
        {
            // Saturation rises by 0.002 per fixed step, so at Unity's default 50 steps per second
            // the sprite goes from white to full red in 10 seconds.
            i += 0.002f;
            if (endTime < Time.time)
            {
                Destroy(gameObject);
                windowController.SetStop();
            }
            else
            {
                sprite.color = Color.HSVToRGB(0, i, 1, true);
            }
        }
    }

    public void disable()
    {
        GetComponent<Animator>().enabled = false;
        // Halts the countdown so a fire left over after the round has ended cannot call SetStop
        // again.
        end = true;
    }

    public void windowpos(int i)
    {
        pos = i;
    }

    private void OnMouseDown()
    {
        windowController.reliseWindow(pos);
        windowController.Water(pos);
        Destroy(gameObject);
    }
}
