/// <summary>
/// One row of the friend lists (APFriendModel), copied from Friends_module_items_info or from the
/// player's own data. A value type: a changed copy is written back into the dictionary.
/// </summary>
public struct FriendStruct
{
    public int onlyID;
    public string heaeUrl;
    public int iconIndex;
    public int level;
    public string nameFriend;
    public int properity;
    public int task_score;
    public int thumbs_up;
    public int needHelpState;
    public int tradeState;
    public bool liked;
}
