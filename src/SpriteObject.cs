/*
 * Pairs a sprite renderer with its transform; Serializable lets Unity edit it inside components.
 */
using UnityEngine;
[System.Serializable]
public class SpriteObject 
{
    public SpriteRenderer ownSpriteRenderer;
    public Transform  ownTransform;
}
