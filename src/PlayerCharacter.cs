using UnityEngine;

/// <summary>
/// The player; enemies look at it and aim at it.
/// </summary>
public class PlayerCharacter : MonoBehaviour
{
}
