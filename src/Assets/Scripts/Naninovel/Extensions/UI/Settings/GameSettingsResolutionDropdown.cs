/*
 * Fills a dropdown with the screen's 16:9 resolutions, preselects the one closest to the current
 * window, and applies a chosen entry with Screen.SetResolution. Option labels and
 * ResolutionOptions share one order, so a dropdown index maps straight to a resolution.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Naninovel.UI
{
    public class GameSettingsResolutionDropdown : ScriptableDropdown
    {
        private bool allowApplySettings;
        private List<Resolution> ResolutionOptions;

        protected override void Start ()
        {
            base.Start();
            // Aspect ratios are compared as formatted float strings: 1920/1080 gives 1.7777778 and
            // is kept, while 1280/1024 gives 1.25 and is dropped.
            ResolutionOptions = Screen.resolutions
                .Where(r => (r.width * 1f / r.height).ToString().Equals(1.7777778f.ToString()))
                .ToList();
            InitializeOptions(ResolutionOptions
                .Select(r => r.width + "×" + r.height + " " + r.refreshRate.ToString ("#0") + "Hz")
                .ToList());
        }

        protected override void OnValueChanged (int value)
        {
            if (!allowApplySettings) return; // skip initial setup
            var resolution = ResolutionOptions [value];
            // The current fullscreen mode is kept, so only size and refresh rate change.
            Screen.SetResolution (resolution.width, resolution.height, Screen.fullScreenMode, resolution.refreshRateRatio);
        }

        /// <summary>
        /// Setup dropdown options and trigger callback to apply settings.
        /// </summary>
        private void InitializeOptions (List<string> availableOptions)
        {
            UIComponent.ClearOptions();
            UIComponent.AddOptions(availableOptions);
            UIComponent.value = GetCurrentResolutionIndex();
            UIComponent.RefreshShownValue();
            // Set only after the value is assigned, so a change callback fired during setup is
            // ignored by OnValueChanged.
            allowApplySettings = true;
        }

        private int GetCurrentResolutionIndex ()
        {
            if (ResolutionOptions == null || ResolutionOptions.Count == 0) return 0;
            var currentResolution = new Resolution() { width = Screen.width, height = Screen.height, refreshRateRatio = Screen.currentResolution.refreshRateRatio };
            // Ties keep the later entry: at 1600×900 60Hz, 1280×720 and 1920×1080 at 60Hz both
            // differ by 500, so 1920×1080 wins.
            var nearest = ResolutionOptions.Aggregate((x, y) => Difference(x, currentResolution) < Difference(y, currentResolution) ? x : y);
            return ResolutionOptions.IndexOf(nearest);
        }

        private static int Difference(Resolution a, Resolution b) => Mathf.Abs(a.width - b.width) +
                                                                     Mathf.Abs(a.height - b.height) +
                                                                     Mathf.Abs((int)a.refreshRateRatio.value - (int)b.refreshRateRatio.value);
    }
}
