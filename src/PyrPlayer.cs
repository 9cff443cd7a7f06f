/// <summary>
/// Player slots from Player_One at 0 to Player_Five at 4.
/// </summary>
public enum PyrPlayer
{
	Player_One,
	Player_Two,
	Player_Three,
	Player_Four,
	Player_Five,
}
