/*
 * Clones the player template and renames the clone to plain "player", so Find("player") reaches
 * it.
 */
using UnityEngine;

public class ForPlayer
{
    public void MakePlayer(GameObject playerMake)
    {
        GameObject player = Object.Instantiate(playerMake);
        player.name = "player";
    }
}
