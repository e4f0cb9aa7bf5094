/*
 * Counts Update calls and, once at least a second has passed, stores frames per elapsed second in
 * Fps; for example, 30 frames over 1.2 s gives 25.
 */
using UnityEngine;

namespace Assets.Scripts.Common
{
    public class FpsMonitor : Script
    {
        public static float Fps;
        private int _frames;
        private float _since;

        public void Update()
        {
            _frames++;
            if (Time.time - _since >= 1)
            {
                Fps = _frames / (Time.time - _since);
                _frames = 0;
                _since = Time.time;
            }
        }
    }
}
