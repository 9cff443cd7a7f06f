/*
 * Holds one animal slot's farm state: its position index, status, product time and the countdown
 * scheduled for it. Setting BiologyCurrenStatus invokes Event_BiologyTypeChanged on every
 * assignment, even when the value is unchanged. ParseFromProtobuffData builds an instance from a
 * server record and starts the countdown for a running animal. CreateNewBiology builds an idle
 * instance with product time 0 and no timer.
 */
using System;

public class FarmBiologyData {

    public Action<FarmBiologyData> Event_BiologyTypeChanged;

    int biologyPosIndex;
    RALREREL.Biological_status biologyCurrenStatus;
    long biologyProductTime;


    TimeDelayData productDelayTimer;

    public int BiologyPosIndex {
        get {
            return biologyPosIndex;
        }

        set {
            biologyPosIndex = value;
        }
    }

    public RALREREL.Biological_status BiologyCurrenStatus {
        get {
            return biologyCurrenStatus;
        }

        set {
            biologyCurrenStatus = value;
            if (Event_BiologyTypeChanged != null) {
                Event_BiologyTypeChanged(this);
            }
            
        }
    }

    public long BiologyProductTime {
        get {
            return biologyProductTime;
        }

        set {
            biologyProductTime = value;
        }
    }

    public TimeDelayData ProductDelayTimer
    {
        get
        {
            return productDelayTimer;
        }

        set
        {
            productDelayTimer = value;
        }
    }

    public static FarmBiologyData ParseFromProtobuffData(RALREREL.Game_data_livestock_pro_info livestockProInfo, int _gridID, biologicalinfo biologyInfo)
    {
        var data = new FarmBiologyData();
        data.BiologyPosIndex = (int)livestockProInfo.only_id;
        data.BiologyCurrenStatus = livestockProInfo.status;
        data.BiologyProductTime = livestockProInfo.time;
        //此处为运行持续生产，需要设定倒计时任务
        if (data.BiologyCurrenStatus == RALREREL.Biological_status.BIOLOGICAL_STATUS_RUNNING) {
           
            // The countdown length is product time minus the current server timestamp, so time
            // 1000 with timestamp 940 gives 60. When it runs out, FeedOver receives the grid id
            // and slot index through idArg.
            int currentTime = (int)GameData.mServerTimestamp;
            int delayTime = (int)(data.BiologyProductTime - currentTime);
            int[] idArg = new int[]{_gridID, data.BiologyPosIndex};
            if (data.ProductDelayTimer != null) {
                TimeDelay.DetachTimeDelay(data.ProductDelayTimer);
            }
            data.ProductDelayTimer = TimeDelay.Delay(delayTime, FarmDataModel.FeedOver, idArg);
        }
        return data;
    }
	public static FarmBiologyData CreateNewBiology(int newPosIndex)
	{
		var data = new FarmBiologyData();
		data.BiologyPosIndex = newPosIndex;
        data.BiologyCurrenStatus = RALREREL.Biological_status.BIOLOGICAL_STATUS_IDLE;
		data.BiologyProductTime = 0;
		return data;
	}
};
