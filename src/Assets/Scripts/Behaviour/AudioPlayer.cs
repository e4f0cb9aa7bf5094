/*
 * Stores the last awakened player in Instance and plays its Music source in Start, so Music must
 * be assigned by then or Start throws.
 */
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Scripts.Behaviour
{
    public class AudioPlayer : Script
    {
        public static AudioPlayer Instance;
        public AudioSource Music;

        public void Awake()
        {
            Instance = this;
        }

        public void Start()
        {
            PlayMusic();
        }

        public void PlayMusic()
        {
            Music.Play();
        }

        public void StopMusic()
        {
            Music.Stop();
        }
    }
}
