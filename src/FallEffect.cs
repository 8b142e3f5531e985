using UnityEngine;

/// <summary>
/// Marks a ball that is falling; a pot removes it from the ball when the ball lands in it.
/// </summary>
public class FallEffect : MonoBehaviour
{
}
