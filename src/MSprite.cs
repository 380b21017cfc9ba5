/*
 * Stores an alpha value for a sprite, starting fully opaque at 1.
 */
using UnityEngine;

public class MSprite : MonoBehaviour
{
    public float alpha = 1f;
}
