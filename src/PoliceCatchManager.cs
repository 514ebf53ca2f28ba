/*
 * Steers this object's NavMeshAgent toward the object tagged PlayerPoint every 0.2 seconds until
 * the object comes within 1 unit of the object tagged Enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PoliceCatchManager : MonoBehaviour
{
    private GameObject enemy, player;
    private bool isCatch;
    public float speedValue;
    private float distance;
    private float speed;

    // Use this for initialization
    void Start()
    {
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        player = GameObject.FindGameObjectWithTag("PlayerPoint");
        StartCoroutine(MoveTowardsEnemy());

    }

    IEnumerator MoveTowardsEnemy()
    {
        // distance starts at 0 and Vector3.Distance never returns a negative value, so the loop
        // always runs at least once and only isCatch ends it.
        while (!isCatch && (distance >= 0))
        {
            distance = Vector3.Distance(gameObject.transform.position, enemy.transform.position);
            gameObject.GetComponent<NavMeshAgent>().SetDestination(player.transform.position);
            if (distance <= 1)
            {
                isCatch = true;
            }
            yield return new WaitForSeconds(0.2f);
        }
        
        
    }

}
