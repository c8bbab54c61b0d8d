/*
 * An empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class LangDemoJS : MonoBehaviour {
}
