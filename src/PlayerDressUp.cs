using UnityEngine;

/// <summary>
/// The pet's dressing part, held by UIDressUp.
/// </summary>
public class PlayerDressUp : MonoBehaviour
{
}
