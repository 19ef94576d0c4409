/*
 * Subclass of PlayerController that adds no members and inherits all its behaviour.
 */
using UnityEngine;

public class EnemyControler : PlayerController
{

}
