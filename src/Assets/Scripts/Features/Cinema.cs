/*
 * Handles rewarded-video outcomes: a completed ad adds one gold key, refreshes the UI and marks
 * the profile for saving, while a skipped ad only logs.
 */
using Assets.Scripts.Interface;
using Assets.Scripts.PlayerProfile;
using UnityEngine;

namespace Assets.Scripts.Features
{
    public static class Cinema
    {
        public static void AdCompleted()
        {
            Profile.Instance.Resources.GoldKeys += 1;
            UI.Refresh();
            AutoSave.NeedSave = true;
        }

        public static void AdSkipped()
        {
            Debug.Log("Rewarded video skipped, no reward");
        }
    }
}
