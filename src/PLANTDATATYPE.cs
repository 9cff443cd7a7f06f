/// <summary>
/// PLANT is an alias of PLANET, so both are 0 and compare equal, and FISH is 1.
/// </summary>
public enum PLANTDATATYPE
{
	PLANET,
	FISH,
	PLANT = PLANET,
}
