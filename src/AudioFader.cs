    /*
     * Survives scene changes and, once the scene with index 7 loads, lowers its AudioSource volume
     * every frame until it reaches zero.
     */
    using System;
    using UnityEngine;

    [Serializable]
    public class AudioFader : MonoBehaviour
    {
        private bool fade;

        public virtual void Start()
        {
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
        }

        public virtual void Update()
        {
            if (fade)
                fadeOut();
        }

        public virtual void OnLevelWasLoaded(int level)
        {
            if (level == 7)
                fade = true;
        }

        public virtual void fadeOut()
        {
            // At 0.55 per second a full-volume source fades in about 1.8 seconds; below 0.01 the
            // volume snaps to zero.
            if (GetComponent<AudioSource>().volume > 0.01f)
                GetComponent<AudioSource>().volume -= 0.55f * Time.deltaTime;
            else
                GetComponent<AudioSource>().volume = 0;
        }
    }
