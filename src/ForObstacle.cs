/*
 * Spawns one copy of the obstacle template under the given parent at height 4.5, in the left or
 * right lane (x -0.7 or 0.7), each chosen with even odds.
 */
using UnityEngine;

public class ForObstacle
{
    public void MakeObstacle(GameObject obstacle, GameObject Par)
    {
        GameObject obs = Object.Instantiate(obstacle);
        obs.transform.parent = Par.transform;
        if (Random.Range(0, 2) == 0)
        {
            obs.transform.position = new Vector3(-0.7f, 4.5f, 0.35f);
        }
        else
        {
            obs.transform.position = new Vector3(0.7f, 4.5f, 0.35f);
        }
    }
}
