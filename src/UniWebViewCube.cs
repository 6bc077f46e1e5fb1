/*
 * On each collision with an object named Target, sends the web view demo the seconds elapsed since
 * Start, with a flag that is true only for the first hit.
 */
using UnityEngine;

public class UniWebViewCube : MonoBehaviour {
    public UniWebDemo webViewDemo;

    private float startTime;

    private bool firstHit = true;

    void Start()
    {
        startTime = Time.time;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Target")
        {
            webViewDemo.ShowAlertInWebview(Time.time - startTime, firstHit);
            // Cleared after the first report, so later hits pass false.
            firstHit = false;
        }
    }
}
