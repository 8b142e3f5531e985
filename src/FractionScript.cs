using UnityEngine;

/// <summary>
/// Score popup over a pot: shows the points scored as "+N" on its label.
/// </summary>
public class FractionScript : MonoBehaviour
{
    public void setNumber(int number)
    {
        GetComponentInChildren<UILabel>().text = "+" + number;
    }
}
