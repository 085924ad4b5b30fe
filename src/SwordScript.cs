/*
 * Holds a hit's damage and whether it is an enemy hit.
 */
using UnityEngine;

public class SwordScript : MonoBehaviour
{
    public bool isEnemyHit;
    public int damage = 1;
}
