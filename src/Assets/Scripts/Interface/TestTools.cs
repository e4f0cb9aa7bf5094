/*
 * Holds the test-tools button object, which Scene creates inactive.
 */
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Scripts.Interface
{
    public class TestTools : Script
    {
        public GameObject TestToolsButton;
    }
}
