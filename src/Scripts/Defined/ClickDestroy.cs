/*
 * Destroys target a setTime delay after a click; a non-empty destroyPath replaces target with the
 * object found at that path on start.
 */
using UnityEngine;

public class ClickDestroy : MonoBehaviour
{
    public GameObject target;
    public string destroyPath;

    public float setTime;
    private float timer;

    private void Start()
    {
        if (destroyPath != string.Empty)
            target = GameObject.Find(destroyPath);
    }

    private void OnClick()
    {
        // A click only makes timer positive so Update keeps counting; it resets to 0 after the
        // destroy, letting a later click restart it.
        timer += RealTime.deltaTime;
    }

    private void Update()
    {
        if (timer > 0)
        {
            timer += RealTime.deltaTime;
            if (timer >= setTime)
            {
                timer = 0;
                if (target != null)
                    Destroy(target);
            }
        }
    }
}
