/*
 * Serializable record of one pending sprite change: whether it adds or removes a sprite, the Unity
 * object involved, and its sprite info.
 */
using UnityEngine;
using UnityEditor;
using System;

namespace SimpleSpritePacker
{
    [Serializable]
    public class SPAction
    {
        public enum ActionType
        {
            Sprite_Add,
            Sprite_Remove
        }

        public ActionType actionType;
        public UnityEngine.Object resource;
        public SPSpriteInfo spriteInfo;
    }
}
