/*
 * Clicking loads scene index level, ignored while a load is in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LoadLevelOnDown : MonoBehaviour, IEventSystemHandler, IPointerClickHandler{

	public int level;



	public void OnPointerClick(PointerEventData eventData)
	{
		if(!Application.isLoadingLevel)
			Application.LoadLevel(level);
	}
}
