/*
 * On Awake, caps the frame rate at 60 with vsync off, turns off anti-aliasing, sets shadow
 * cascades and distance for quality levels 0 and 5 only, and keeps the screen from sleeping.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Component = UnityEngine.Component;

public class FixFps : MonoBehaviour
{
    private BoxCollider2D boxCollider;
	void Awake()
    {
        //Fix fps
        Application.targetFrameRate = 60;

        // With vSyncCount above zero, Unity ignores targetFrameRate and paces frames to the
        // display refresh, so this is needed for the 60 cap.
        QualitySettings.vSyncCount = 0;

        // no anti-aliasing
        QualitySettings.antiAliasing = 0;

        if (QualitySettings.GetQualityLevel() == 0)
        {
            QualitySettings.shadowCascades = 0;
            QualitySettings.shadowDistance = 15;
        }
        else if (QualitySettings.GetQualityLevel() == 5)
        {
            QualitySettings.shadowCascades = 2;
            QualitySettings.shadowDistance = 70;
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
