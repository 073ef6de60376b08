/*
 * Survives scene loads to carry the end message and the last level's name into the end scene,
 * where it is found by the Caronte tag.
 */
using UnityEngine;

public class TheKeeper : MonoBehaviour
{
    public string displayText;
    public string actualLevel;

    void Awake()
    {
        Debug.LogError("Got Here Err");
        Debug.LogWarning("Got Here Warn");
        Debug.LogException(new System.Exception("Got Here SysExp"));
        DontDestroyOnLoad(gameObject);
        Debug.LogError("Got Here");

    }
}
