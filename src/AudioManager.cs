using UnityEngine;

namespace BraviDex
{
    /// <summary>
    /// Persistent sound player: one music source and the game's sound clips. The music and sound
    /// switches are kept in PlayerPrefs; no sound plays while sound is off.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager Instance { get; private set; }

        [Header("[Music]")]
        [SerializeField]
        private AudioSource musicSource;
        [SerializeField]
        private AudioClip[] musicClips;

        [Header("[Sound]")]
        [SerializeField]
        private AudioSource soundSource;

        public AudioClip buttonClip;
        public AudioClip clickClip;
        public AudioClip scrollClip;
        public AudioClip popupClip;
        public AudioClip hintClip;
        public AudioClip startClip;
        public AudioClip loadingClip;
        public AudioClip levelClearClip;
        public AudioClip lockerClip;
        public AudioClip lockerSlideClip;

        private const string MusicKey = "EnableMusic";
        private const string SoundKey = "EnableSound";

        private int currentMusic = -1;

        private void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public bool IsEnableMusic()
        {
            return PlayerPrefs.GetInt(MusicKey, 1) == 1;
        }

        public void EnableMusic(bool enable)
        {
            PlayerPrefs.SetInt(MusicKey, enable ? 1 : 0);
        }

        public bool IsEnableSound()
        {
            return PlayerPrefs.GetInt(SoundKey, 1) == 1;
        }

        public void EnableSound(bool enable)
        {
            PlayerPrefs.SetInt(SoundKey, enable ? 1 : 0);
        }

        /// <summary>
        /// Plays the indexed track on a loop. Unless isforce is set, a track that is already playing
        /// keeps going instead of starting over. Nothing plays while music is off.
        /// </summary>
        public void PlayMusic(int index, bool isforce = false)
        {
            if (musicSource == null || musicClips == null || index < 0 || index >= musicClips.Length)
            {
                return;
            }

            if (IsEnableMusic() == false)
            {
                return;
            }

            if (isforce == false && currentMusic == index && musicSource.isPlaying)
            {
                return;
            }

            currentMusic = index;
            musicSource.clip = musicClips[index];
            musicSource.loop = true;
            musicSource.Play();
        }

        public void StopMusic()
        {
            if (musicSource != null)
            {
                musicSource.Stop();
            }
        }

        public void PlaySound(AudioClip clip)
        {
            if (clip == null || soundSource == null || IsEnableSound() == false)
            {
                return;
            }

            soundSource.PlayOneShot(clip);
        }
    }
}
