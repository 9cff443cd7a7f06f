/// <summary>
/// Called when the button of an inform dialog is pressed.
/// </summary>
public delegate void Del_InformUIButtonCallback();
