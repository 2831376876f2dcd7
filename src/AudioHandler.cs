/*
 * Keeps this component's game object alive when later scenes are loaded.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour
{
    public AudioHandler()
    {
    }

    public virtual void Awake()
    {
        Object.DontDestroyOnLoad(this.transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
