/*
 * Adds nothing to TipLitUI, so it behaves exactly like the base tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipLitUIChild : TipLitUI
{

}
