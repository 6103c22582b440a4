/*
 * Describes one sprite entry by its source object and its target sprite, giving a display name, a
 * size, and name order so that entries can be sorted.
 */
using UnityEngine;
using UnityEditor;
using System;

namespace SimpleSpritePacker
{
    [Serializable]
    public class SPSpriteInfo : IComparable<SPSpriteInfo>
    {
        public UnityEngine.Object source;
        public Sprite targetSprite;

        public string name
        {
            get
            {
                // The target sprite's name wins over the source's. With neither set, the name is
                // empty and sorts before any named entry.
                if (targetSprite != null)
                {
                    return targetSprite.name;
                }
                else if (source != null)
                {
                    return source.name;
                }
                return string.Empty;
            }
        }

        public Vector2 sizeForComparison
        {
            get
            {
                // Source is checked before target, the reverse of name. A source that is neither
                // Texture2D nor Sprite yields zero without falling back to targetSprite.
                if (source != null)
                {
                    if (source is Texture2D)
                    {
                        return new Vector2((source as Texture2D).width, (source as Texture2D).height);
                    }
                    else if (source is Sprite)
                    {
                        return (source as Sprite).rect.size;
                    }
                }
                else if (targetSprite != null)
                {
                    return targetSprite.rect.size;
                }
                return Vector2.zero;
            }
        }

        public int CompareTo(SPSpriteInfo other)
        {
            // Orders by name with string.CompareTo, which is culture-sensitive; a null other
            // throws.
            return name.CompareTo(other.name);
        }
    }
}
