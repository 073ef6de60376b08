/*
 * Activated by a matching Scale: enables this object's collider and swaps its child sprite for the
 * assigned one.
 */
using UnityEngine;

public class Toggle : MonoBehaviour
{
    public int ID;
    SpriteRenderer renderer;
    public Sprite sprite;

    void Start()
    {
        renderer = GetComponentInChildren<SpriteRenderer>();
    }
    public void toggle()
    {
        gameObject.collider.enabled = true;
        renderer.sprite = sprite;

    }
}
