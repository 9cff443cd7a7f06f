/// <summary>
/// Called with the rewards to fly on screen once a gift box is opened.
/// </summary>
public delegate void GiftBoxCallBack(TipFlyMessage[] flyMessages);
