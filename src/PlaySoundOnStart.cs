/*
 * Plays the clip on this object's AudioSource once at Start, or logs a warning naming the object
 * if the source or its clip is missing.
 */
using UnityEngine;

public class PlaySoundOnStart : MonoBehaviour
{
    private AudioSource audioSource;

    void Start()
    {
        // Sicherstellen, dass eine AudioSource und ein AudioClip vorhanden sind
        audioSource = GetComponent<AudioSource>();
        if (audioSource != null && audioSource.clip != null)
        {
            audioSource.Play();
        }
        else
        {
            Debug.LogWarning("AudioSource or AudioClip is missing on " + gameObject.name);
        }
    }
}
