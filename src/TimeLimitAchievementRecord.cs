/*
 * Time-limited achievement data: one timestamped change per record, grouped by achievement type.
 */
using System.Collections.Generic;

public class TimeLimitAchievementRecord
{
    public int timeStamp;
    public int changeCount;
}

public class TimeLimitAchievement
{
    public int type;
    public List<TimeLimitAchievementRecord> recordList;
}
