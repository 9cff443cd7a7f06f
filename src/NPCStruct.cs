/// <summary>
/// A drama character's progress (APDramaModel): friendship level and value from the plot ticket,
/// the scene reached, and its NPC table row. A value type: changed copies are written back.
/// </summary>
public struct NPCStruct
{
    public int npcID;
    public int npcLevel;
    public int npcFriendValue;
    public int npcDramaLevel;
    public bool isUnlock;
    public bool isHaveFriend;
    public NPCUnlock mData;
}
