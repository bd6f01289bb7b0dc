/*
 * Chases Target on the NavMesh each frame. The agent stops while a Player-tagged collider is
 * inside its trigger and resumes at speed 0.75 on exit.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class FollowAi : MonoBehaviour {

	public Transform Target;

	NavMeshAgent agent;

	Animator anim;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent> ();

		anim = GetComponent<Animator> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		agent.SetDestination (Target.position);

		if(agent.speed >= 0.1f)
		{
			anim.SetBool ("Walk", true);
		}
		else if(agent.speed < 0.1f)
		{
			anim.SetBool ("Walk", false);
		}

		// Runs after the speed check, so within 2 units Walk ends false whatever the speed.
		if(Vector3.Distance(transform.position, Target.position) > 2.0f)
		{
			anim.SetBool ("Walk", true);
		}
		else
		{
			anim.SetBool ("Walk", false);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			agent.speed = 0;
		}	
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			agent.speed = 0.75f;
		}	
	}
}
