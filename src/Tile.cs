/*
 * Records a tile's number, its base-two exponent, and matching material.
 */
using UnityEngine;

public class Tile : MonoBehaviour {
	
	public int value;
	public int power;
	
	public void setValue(int _value) {
		value = _value;
		// Example: 8 gives power 3.
		power = (int)Mathf.Round(Mathf.Log10(_value)/Mathf.Log10(2));
		gameObject.GetComponent<Renderer>().material = (Material)Resources.Load ("Materials/" + _value.ToString(), typeof(Material));
	}
}
