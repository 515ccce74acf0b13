/*
 * Static state shared between MainProgram and ObstacleMove, kept across rounds until code resets
 * it.
 */
using UnityEngine;

public class PubStaVar{
    public static bool isPause = false;
    public static float highest = 0.0f;
    public static bool isOver=false;
    public static Vector3 player_pos;
    public static float Obstacle_speed;
    public static bool isStart=false;
}
