using UnityEngine;

public class Sound_Player : MonoBehaviour
{

    public AudioClip sound;
    // Use this for initialization
    void Start()
    {
        // Plays once at world origin, independent of this object's lifetime.
        AudioSource.PlayClipAtPoint(sound, Vector3.zero);
    }
}
