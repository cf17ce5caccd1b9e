using UnityEngine;

/// <summary>
/// Sits on a car body; PaintButton gives its colour to the material of the Renderer here.
/// </summary>
public class CarPaint : MonoBehaviour {

	public void SetColor(Color c){
		GetComponent<Renderer>().material.color=c;
	}
}
