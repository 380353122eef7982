using UnityEngine;

public class CustomPath : MonoBehaviour {

	public Vector3[] paths;
	float t = 0;
	public GameObject pathObject;
	// Use this for initialization
	void Start () {
		// Collects the child positions of pathObject in child order, which sets the order of the
		// path.
		paths = new Vector3[pathObject.transform.childCount];
		for(int i=0;i<pathObject.transform.childCount;i++)
		{
			Debug.Log (pathObject.transform.GetChild(i).position);
			paths[i] = pathObject.transform.GetChild(i).position;
		}
	}
	
	// Update is called once per frame
	void Update () {
	

	}
}
