using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The guard is moved by the agent's path and driven through the character controller, so both
/// components must exist.
/// </summary>
[RequireComponent(typeof (NavMeshAgent))]
[RequireComponent(typeof (ThirdPersonCharacter))]
public class Bouncer : InteractiveObject
{
	public NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
	public ThirdPersonCharacter character { get; private set; } // the character we are controlling
	public Transform waypoint;                                             // the target to head towards
	public GopnikQuest gopnikQuest;
	public GameObject[] enableObjects;
	public GameObject violinStatic;
	public GameObject violinDynamic;
	public GameObject violinMan;
	
	private bool check;
	private bool completed;

	private void Start()
	{
		// get the components on the object we need ( should not be null due to require component so no need to check )
		agent = GetComponentInChildren<NavMeshAgent>();
		character = GetComponent<ThirdPersonCharacter>();

		// The agent only plans position; the character controller turns the body, so the agent
		// must not rotate it.
		agent.updateRotation = false;
		agent.updatePosition = true;
		SetWaypoint1 ();
	}
	
	public override void EventWorked()
	{
		// Once the second waypoint is set the refusal animation and enabling no longer run.
		if (completed) {
			return;
		}
		
		// Update animator parameters
		GetComponent<Animator>().SetBool("No", true);
		
		foreach (GameObject go in enableObjects) {
			go.SetActive(true);
		}
		
		// Starts the polling in Update; it waits until the first enabled object is switched off
		// again.
		check = true;
	}
	
	private void Update()
	{
		if (!check) {
			return;
		}
		
		// enableObjects must hold at least one entry, or this index throws every frame after the
		// event.
		if (enableObjects[0].activeSelf) {
			return;
		}
		
		violinStatic.SetActive(false);
		violinDynamic.SetActive(true);
		violinMan.SetActive(false);
		
		gopnikQuest.gopniki[1].GetComponent<Animator>().SetBool("Idle", true);
		GoForward();
	}
	
	public void SetWaypoint1()
	{
		waypoint = gopnikQuest.gopniki[0].transform;
	}
	
	public void SetWaypoint2()
	{
		waypoint = gopnikQuest.gopniki[1].transform;
		// Marks the quest step done, which makes EventWorked ignore further calls.
		completed = true;
	}
	
	private void GoForward()
	{
		// do not update if the agent is disabled
		if (!agent.enabled) {
			return;
		}
		
		// while agent still calculating path, do nothing
		if (agent.pathPending) {
			return;
		}
		
		MuckAbout ();

		// use the values to move the character
		if (agent.remainingDistance > agent.stoppingDistance)
		{
			// Half the planned velocity, so the guard walks rather than runs.
			character.Move(agent.desiredVelocity/2, false, false);
		}
		else
		{
			character.Move(Vector3.zero, false, false);
		}
	}
	
	protected virtual void MuckAbout()
	{
		// head for the waypoint once the agent has almost stopped
		if (agent.desiredVelocity.magnitude < 0.1f)
		{
			agent.SetDestination(waypoint.position);
		}
	}
}
