using UnityEngine;
using System;

/// <summary>
/// Caps the frame rate by spinning inside Update until the target frame time has passed.
/// </summary>
public class FrameRateLimitter : MonoBehaviour
{
    public int desiredFPS = 60;

    void Awake()
    {
        // Turns off the engine cap and vsync so this spin loop alone sets the pace.
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = 0;
    }

    public float realtime;

    void Update()
    {
        long desiredtime = DateTime.Now.Ticks;
        long now = desiredtime;

        // At 60 this is about 0.0167 s. At 0 it gives infinity instead of throwing, and the check
        // below returns first.
        float timebetween = 1f / (float)desiredFPS;

        if (desiredFPS <= 0)
            return;

        // Timing starts at this Update, so work done elsewhere in the frame adds to the wait.
        while (true)
        {
            now = DateTime.Now.Ticks;

            float deltatime = (float)(TimeSpan.FromTicks(now - desiredtime).TotalSeconds);
            if (deltatime >= timebetween)
            {
                break;
            }
        }
    }
}
