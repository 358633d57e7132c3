/*
 * Drives one person in a window. If left alone for maxLife seconds, it frees the window and earns
 * a point, but clicking it plays the water effect and ends the round.
 */
using UnityEngine;

public class peopleCintroller : MonoBehaviour
{
    public int maxLife;
    private float endTime;
    private float t;
    private float i;
    bool end;

    int pos;

    WindowController windowController;

    // Start is called before the first frame update.
    void Start()
    {
        endTime = Time.time + maxLife;
        end = false;
        windowController = GameObject.Find("Window").GetComponent<WindowController>();        
    }

    // Update is called once per frame.
    void Update()
    {
    }

    private void FixedUpdate()
    {
        if (!end)
        {
            i += 0.002f;
            if (endTime < Time.time)
            {
                // reliseWindow both frees the slot and adds to the score, so leaving a person
                // alone is rewarded.
                windowController.reliseWindow(pos);
                Destroy(gameObject);
            }
        }
    }

    public void disable()
    {
        end = true;
    }

    public void windowpos(int i)
    {
        pos = i;
    }

    private void OnMouseDown()
    {
        Destroy(gameObject);
        windowController.Water(pos);
        windowController.SetStop();
    }
}
