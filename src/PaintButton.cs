/*
 * On click, applies this button's Image color to every CarPaint in the scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PaintButton : MonoBehaviour, IEventSystemHandler, IPointerClickHandler {

	public void OnPointerClick(PointerEventData eventData)
	{
		foreach (CarPaint c in FindObjectsOfType<CarPaint>())
		{
			c.SetColor(GetComponent<Image>().color);
		}
	}
}
