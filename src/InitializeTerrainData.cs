public class InitializeTerrainData
{
    public int grid;
    public int[] sprites;
    public int[] dirs;
    public int type;
    public int status;

    /// <summary>
    /// Only grid, type and status are set here; sprites and dirs stay null until a caller assigns
    /// them.
    /// </summary>
    public InitializeTerrainData(int _grid, int _type, int _status)
    {
        grid = _grid;
        type = _type;
        status = _status;
    }
}
