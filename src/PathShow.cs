/*
 * Draws editor gizmo lines joining consecutive child waypoints. Index 0 is this object itself, so
 * the lines start from the first child at index 1.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

    public Transform[] AllPaths;
    public Color Cgizmoz = Color.red;

    // draw path line for Setting path
    void OnDrawGizmos()
    {

        AllPaths = GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++)
        {
            if (i > 1 && AllPaths[i] != transform)
            {
                int top = i-1;
                Gizmos.color = Cgizmoz;
                Gizmos.DrawLine(AllPaths[top].position, AllPaths[i].position);
            }

        }
    }
}
