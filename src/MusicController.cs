/*
 * Keeps this object alive across scene loads until something destroys it.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
