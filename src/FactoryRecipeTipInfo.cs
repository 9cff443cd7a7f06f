/*
 * Holds the icon image and two text labels for a factory recipe tip; Awake does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FactoryRecipeTipInfo : MonoBehaviour
{
	public Image productIconImage;

	public Text recipeText;

	public Text freeText;

	private void Awake()
	{
	}
}
