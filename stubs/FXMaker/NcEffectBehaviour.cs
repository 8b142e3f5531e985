// Stand-in for FXMaker (NcEffectBehaviour).
using UnityEngine;

/// <summary>The base of the effect scripts.</summary>
public class NcEffectBehaviour : MonoBehaviour
{
}
