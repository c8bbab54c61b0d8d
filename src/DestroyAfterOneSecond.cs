/*
 * Destroys its own GameObject one second after the component starts.
 */
using UnityEngine;

[System.Serializable]
public class DestroyAfterOneSecond : MonoBehaviour
{
    public virtual void Start()
    {
        Destroy(gameObject, 1);
    }

}
