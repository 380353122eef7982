using UnityEngine;

/// <summary>
/// The follow script of the second camera; it has the same follow role as SmoothFollow.
/// </summary>
public class SmoothFollowOld : SmoothFollow {
}
