/*
 * Plays a clip from the serialized array by index. Normally it uses this object's AudioSource
 * through PlayOneShot. With destroyed true, PlayClipAtPoint uses a temporary source at this
 * position, so the sound can outlive the object.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    [SerializeField]
    private AudioClip[] clips;
    private AudioSource source { get { return GetComponent<AudioSource>(); } }

    internal void PlaySound (int clip = 0, float volume = 1, bool destroyed = false)
    {
        if (destroyed)
            AudioSource.PlayClipAtPoint(clips[clip], transform.position, volume);
        else
            source.PlayOneShot(clips[clip], volume);
    }
}
