/*
 * Moves each obstacle by Obstacle_speed along its local x axis once per unpaused frame, with no
 * scaling by frame time. It destroys the obstacle once its world y drops below -4.5. When it hits
 * an object tagged Player, it records that object's position, destroys it and sets isOver, which
 * MainProgram polls.
 */
using UnityEngine;

public class ObstacleMove : MonoBehaviour
{
    GameObject player;
    float temp = 0.0f;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("player");
    }

    // Update is called once per frame
    void Update()
    {
        if (!PubStaVar.isPause)
        {
            if (PubStaVar.isOver)
            {
                // After a crash, obstacles remove themselves 0.27 s later.
                temp += Time.deltaTime;
                if (temp >= 0.27f)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                transform.Translate(PubStaVar.Obstacle_speed,0,0);
                if (transform.position.y < -4.5f)
                {
                    Destroy(gameObject);
                }
                else
                {
                }
            }
        }
        else
        {

        }
    }
    void OnCollisionEnter(Collision co)
    {
        if (co.gameObject.tag=="Player")
        {
            PubStaVar.player_pos = player.transform.position;
            Destroy(player);

            PubStaVar.isOver = true;
        }
    }
}
