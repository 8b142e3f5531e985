using UnityEngine;

/// <summary>
/// Animation of a monster ball, on its "monsterAC" trigger.
/// </summary>
public class MonsterAnimMashineController : MonoBehaviour
{
    /// <summary>
    /// Plays the dead animation once the monster reaches the goal.
    /// </summary>
    public void monsterDead()
    {
        GetComponent<Animator>().SetTrigger("Dead");
    }
}
