/*
 * A serializable set of tuning values for the quality chooser, with defaults, so they can be
 * edited in the Unity inspector. It holds no logic, and how each value is applied lies with the
 * code that reads it.
 */
namespace net.evtanex.AutoQualityChooser
{
    using System;
    using UnityEngine;

    [Serializable]
    public class AutoQualityChooserSettings
    {
        [Tooltip("Disables all AutoQualityChooser behaviours if a manual quality change occurs.")]
        public bool disableAfterManualQualityChange = true;

        [Tooltip("Will always force best quality on game start, even if quality downgrade was saved in player prefs.")]
        public bool forceBestQualityOnStart = true;
        public float minAcceptableFramerate = 20f;
        public int timeBeforeQualityDowngrade = 5;
    }
}
