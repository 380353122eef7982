using UnityEngine;

public class ShowWayPoints : MonoBehaviour {

	public Transform[] points;
	private int totalpoints;
	public Color setcolor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDrawGizmos(){
		totalpoints = points.Length;
		// Draws one segment per consecutive pair of points, so fewer than two points draw nothing.
		for (int i = 0; i < totalpoints - 1; i++) {
			Gizmos.color = Color.red;
			Gizmos.DrawLine (points [i].position,points [i + 1].position );
		}
	}
}
