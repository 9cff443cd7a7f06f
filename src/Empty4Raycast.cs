using UnityEngine.UI;


// Empty Graphic used for the Raycast target of the CanvasGroup (to block input to underlying UI)
public class Empty4Raycast : MaskableGraphic
{
	/// <summary>
	/// Disabling legacy mesh generation routes mesh building through the OnPopulateMesh override
	/// below.
	/// </summary>
	protected Empty4Raycast()
	{
		useLegacyMeshGeneration = false;
	}

	/// <summary>
	/// The mesh stays empty, so nothing is drawn, but the Graphic still acts as a raycast target.
	/// </summary>
	protected override void OnPopulateMesh(VertexHelper toFill)
	{
		toFill.Clear();
	}
}
