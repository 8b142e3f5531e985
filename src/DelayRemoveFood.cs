using UnityEngine;

/// <summary>
/// Eats a food a moment after a reaching pet has taken it up out of its slot (the IK reaction
/// moves it off the ProductFood). Walked and dragged foods stay under their slot and are eaten by
/// their own triggers.
/// </summary>
public class DelayRemoveFood : MonoBehaviour
{
    public Transform move_target;

    const float EatDelay = 1f;

    bool in_slot;
    bool taken;

    void Update()
    {
        if (taken)
        {
            return;
        }
        if (transform.parent && transform.parent.GetComponent<ProductFood>())
        {
            in_slot = true;
        }
        else if (in_slot)
        {
            taken = true;
            Invoke("EatFood", EatDelay);
        }
    }

    void EatFood()
    {
        move_target.GetComponent<MouseZoon>().OnPickUp(gameObject);
    }
}
