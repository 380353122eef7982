using UnityEngine;

public class JeepController : MonoBehaviour
{
	public GameObject JeepWayPoints;
	private int totalTransforms;
	private NavMeshAgent agent;

	// Use this for initialization
	void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		// The destination is set only once, so later moves of JeepWayPoints aren't followed.
		agent.SetDestination(JeepWayPoints.transform.position);
	}

	// Update is called once per frame
	void Update()
	{
	}
}
