/*
 * Pairs a sprite with an integer weight, serializable for editing in the Inspector.
 */
using System;

namespace UnityEngine.Tilemaps
{
    [Serializable]
    public struct WeightedSprite
    {
        public Sprite Sprite;
        public int Weight;
    }
}
