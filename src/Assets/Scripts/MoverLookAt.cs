/*
 * Each frame turns this object toward thePlayer and sends its NavMeshAgent toward EGPDest's
 * current position.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoverLookAt : MonoBehaviour
{
    public Transform thePlayer;
    public GameObject EGPDest;
    NavMeshAgent EGPAgent;
    public GameObject EGPOfficer;

    void Start()
    {
        // Update relies on this cached agent.
        EGPAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(thePlayer);
        EGPAgent.SetDestination(EGPDest.transform.position);
    }
}
