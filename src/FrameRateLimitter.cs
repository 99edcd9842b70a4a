using UnityEngine;
using System;
using System.Threading;

/// <summary>
/// Caps the frame rate by sleeping inside Update until the target frame time has passed.
/// </summary>
public class FrameRateLimitter : MonoBehaviour
{
    public int desiredFPS = 60;

    void Awake()
    {
        // Turns off the engine cap and vsync so this wait alone sets the pace.
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = 0;
    }

    public float realtime;

    // When the previous frame's wait ended.
    long lastFrameTicks;

    void Update()
    {
        long frameStartTicks = lastFrameTicks > 0 ? lastFrameTicks : DateTime.UtcNow.Ticks;
        long now = frameStartTicks;

        // At 60 this is about 0.0167 s. At 0 it gives infinity instead of throwing, and the check
        // below returns first.
        float timebetween = 1f / desiredFPS;

        if (desiredFPS <= 0)
            return;

        // Timing starts where the previous frame's wait ended, so work done elsewhere in the frame
        // counts toward the frame time.
        while (true)
        {
            now = DateTime.UtcNow.Ticks;

            float deltatime = (float)(TimeSpan.FromTicks(now - frameStartTicks).TotalSeconds);
            if (deltatime >= timebetween)
            {
                break;
            }
            Thread.Sleep(TimeSpan.FromSeconds(timebetween - deltatime));
        }
        lastFrameTicks = now;
    }
}
