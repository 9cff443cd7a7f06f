/*
 * Holds per-character kerning that SaveAccountUI hands to TextToTexture.
 */
using UnityEngine;

public class KerningValue : MonoBehaviour
{
	public PerCharacterKerning[] perCharacterKerning;
}
