using UnityEngine;

/// <summary>
/// The letter an enemy carries; EnemyController turns it off when the enemy dies.
/// </summary>
public class LetterController : MonoBehaviour
{
}
