/// <summary>
/// A player-data model that is filled from data handed to OnInitData.
/// </summary>
public interface IMode
{
    void OnInitData(object obj);
}
