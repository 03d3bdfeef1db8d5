/*
 * Sends a NavMeshAgent to random entries of AllDestinations. Update re-targets the agent while it
 * is farther than stopingDistance. On arrival it stops the agent and schedules another random
 * pick, and getInDestSelection makes sure only one pick is scheduled per arrival.
 */
using UnityEngine;
using UnityEngine.AI;

public class patrolBehaviour : MonoBehaviour {

    public Transform[] AllDestinations;
    public NavMeshAgent navAgent;

    private Transform currentDest;
    private bool getInDestSelection;
    public int stopingDistance;

	void Awake () {
		
        Invoke("SelectFirstDest",0f);
	}
	

	void Update () {
        if (currentDest != null)
        {
            if (Vector3.Distance(transform.position, currentDest.position) < stopingDistance && getInDestSelection == true)
            {
                getInDestSelection = false;
                // With integer arguments the delay is 2 or 3 seconds.
                Invoke("SelectFirstDest", Random.Range(2,4));
                print("in");
                navAgent.Stop(true);
                
            }
            else if (Vector3.Distance(transform.position, currentDest.position) > stopingDistance)
            {
                navAgent.destination = currentDest.position;
                navAgent.Resume(); 
            }


		
	    }
    }

    void SelectFirstDest()
    {
        // The integer upper bound is exclusive, so the index stays within the array.
        currentDest = AllDestinations[Random.Range(0, AllDestinations.Length)];
        getInDestSelection = true;
    }

}
