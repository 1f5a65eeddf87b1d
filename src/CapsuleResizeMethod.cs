/*
 * Enumerates capsule resize anchors: center, bottom, top, or no resizing.
 */
using UnityEngine;

public enum CapsuleResizeMethod
{
    FromCenter,
    FromBottom,
    FromTop,
    None
}
