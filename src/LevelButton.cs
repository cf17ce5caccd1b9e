/*
 * Sets a level button's label and sprite, skipping any slot left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelButton : MonoBehaviour{

    public Text levelText;
	public Image levelImage;

    public void SetText(string s)
    {
        if (levelText)
        {
            levelText.text = s;
        }
	}

	public void SetImage(Sprite s)
	{
		if (levelImage)
		{
			levelImage.sprite = s;
		}
	}

}
