/// <summary>
/// Pyramid kinds start at 1, so Knife is 5, and 0 names no kind.
/// </summary>
public enum PyramidTypeEnum
{
	EntrancePyramid = 1,
	fixedPyramid,
	CoverBlockPyramid,
	TreasureChest,
	Knife,
}
