/*
 * Opening the rankings activates the Rankings object, which must be assigned first.
 */
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Scripts.Interface
{
    public class BuildingPage : Script
    {
        public GameObject Rankings;

        public void OpenRankings()
        {
            Rankings.SetActive(true);
        }
    }
}
