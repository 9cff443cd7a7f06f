/// <summary>
/// Server request kinds numbered 0 to 4 in the order they are declared.
/// </summary>
public enum PHPServetType
{
	VersionVerification,
	Activity,
	ActivityTimeRecording,
	ThirdPaySwitch,
	PayPalUnOrder,
}
