/*
 * Enumerates rotation anchors: center, bottom or top, with no None member.
 */
using UnityEngine;

public enum RotateMethod
{
    FromCenter,
    FromBottom,
    FromTop
}
