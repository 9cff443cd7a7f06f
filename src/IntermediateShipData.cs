/*
 * Holds one ship's ticket state as parsed from a protobuf message, with its current boxes and next
 * boxes. ParseFromProtobuffData fills the fields and assigns box IDs by position. It adds current
 * boxes through AddBoxData, which hooks their events so that any box change reruns RefreshStatus
 * and updates the send, full and help flags. Setting ActionType raises Event_ActionTypeChanged,
 * which a ship view uses to change its animation. The static Convert methods build outgoing
 * request messages from this data.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using PRITANIA;

public class IntermediateShipData
{
    /// <summary>
    /// Fired on every ActionType assignment, including when the value does not change.
    /// </summary>
    public Action<IntermediateShipData> Event_ActionTypeChanged;
    private int shipID;
    private int gridID;
    private INTERMEDIATE_TICKET_STATUS actionType;
    private Dictionary<int, IntermediateBoxData> boxDict;
    private Dictionary<int, IntermediateBoxData> nextBoxDict;
    /// <summary>
    /// Copied as-is from the message's time field.
    /// </summary>
    private int backInTimeStam;
    private bool requestHelp;
    private int helpIndex;
    private bool doubleReward;
    private int doubleRewardIndex;
    /// <summary>
    /// Copied as-is from the message's fill_count.
    /// </summary>
    private int fillCount;
    private TimeDelayData backInTimeDelay;
    private bool isCanSend;
    private bool isFull;
    /// <summary>
    /// Set from HelpIndex during parsing. RefreshStatus can only clear it.
    /// </summary>
    private bool isCanRequestHelp;
    private bool isCanHelp;

    public bool IsCanSend
    {
        get
        {
            return isCanSend;
        }
    }

    public bool IsFull
    {
        get
        {
            return isFull;
        }
    }

    public bool IsCanRequestHelp
    {
        get
        {
            return isCanRequestHelp;
        }
    }

    public int ShipID
    {
        get
        {
            return shipID;
        }
        set
        {
            shipID = value;
            // Reads the building record for key 60004 and this ship index, and takes its grid as
            // GridID. ParseFromProtobuffData sets ShipID first so GridID is ready before anything
            // reads it.
            ExistBuildingInfo existBuildingInfo =  PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60004, shipID);

            GridID = existBuildingInfo.mGrid;
        }
    }

    public int GridID
    {
        get
        {
            return gridID;
        }
        set
        {
            gridID = value;
        }
    }

    public INTERMEDIATE_TICKET_STATUS ActionType
    {
        get
        {
            return actionType;
        }
        set
        {
            actionType = value;
            if (Event_ActionTypeChanged != null)
            {
                Event_ActionTypeChanged(this);
            }
        }
    }

    public Dictionary<int, IntermediateBoxData> BoxDict
    {
        get
        {
            return boxDict;
        }
        set
        {
            boxDict = value;
        }
    }

    public TimeDelayData BackInTimeDelay
    {
        get
        {
            return backInTimeDelay;
        }
        set
        {
            backInTimeDelay = value;
        }
    }

    public bool IsCanHelp
    {
        get
        {
            // Worked out on each read, so a value given to the setter lasts only until the next
            // get. True only while the ship is waiting and some box is both empty and marked for
            // friend help.
            isCanHelp = false;
            if (actionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
            {
                foreach (IntermediateBoxData boxData in boxDict.Values)
                {
                    if (boxData.IsEmpty && boxData.IsRequireFriendHelp)
                    {
                        isCanHelp = true;
                    }
                }
            }
            return isCanHelp;
        }
        set
        {
            isCanHelp = value;
        }
    }

    public Dictionary<int, IntermediateBoxData> NextBoxDict
    {
        get
        {
            return nextBoxDict;
        }
        set
        {
            nextBoxDict = value;
        }
    }

    public bool RequestHelp
    {
        get
        {
            return requestHelp;
        }
        set
        {
            requestHelp = value;
        }
    }

    public int HelpIndex
    {
        get
        {
            return helpIndex;
        }
        set
        {
            helpIndex = value;
        }
    }

    public bool DoubleReward
    {
        get
        {
            return doubleReward;
        }
        set
        {
            doubleReward = value;
        }
    }

    public int DoubleRewardIndex
    {
        get
        {
            return doubleRewardIndex;
        }
        set
        {
            doubleRewardIndex = value;
        }
    }

    public int FillCount
    {
        get
        {
            return fillCount;
        }
        set
        {
            fillCount = value;
        }
    }

    public int BackInTimeStam
    {
        get
        {
            return backInTimeStam;
        }
        set
        {
            backInTimeStam = value;
        }
    }

    public IntermediateShipData Clone()
    {
        // MemberwiseClone copies every field, so NextBoxDict, BackInTimeDelay and the
        // Event_ActionTypeChanged delegate are shared with this instance. Only BoxDict gets new
        // box copies.
        IntermediateShipData newData = (IntermediateShipData)MemberwiseClone();
        newData.BoxDict = new Dictionary<int, IntermediateBoxData>(BoxDict.Count);
        foreach (IntermediateBoxData boxData in BoxDict.Values)
        {
            // The clones are added straight to the dictionary and not through AddBoxData, so their
            // events are not wired to the copy's RefreshStatus.
            newData.BoxDict.Add(boxData.BoxID, boxData.Clone());
        }
        return newData;
    }

    /// <summary>
    /// Subscribes this ship to the box's fill and empty events before storing it. Add throws if a
    /// box with the same BoxID is already stored.
    /// </summary>
    public void AddBoxData(IntermediateBoxData boxData)
    {
        boxData.Event_IsFilledByFriendChanged += BoxData_Event_IsFilledByFriendChanged;
        boxData.Event_IsEmptyChanged += BoxData_Event_IsEmptyChanged;
        BoxDict.Add(boxData.BoxID, boxData);
    }

    private void BoxData_Event_IsFilledByFriendChanged(IntermediateBoxData boxData)
    {
        RequestHelp = true;
        // Records the friend-filled box's own BoxID as HelpIndex.
        HelpIndex = boxData.BoxID;
        RefreshStatus();
    }

    private void BoxData_Event_IsEmptyChanged(IntermediateBoxData boxData)
    {
        RefreshStatus();
    }

    /// <summary>
    /// Recomputes the flags from the current boxes. isCanSend becomes true if any box is filled,
    /// and isFull stays true only if no box is empty. With no boxes, isFull is true and isCanSend
    /// false.
    /// </summary>
    public void RefreshStatus()
    {
        isCanSend = false;
        isFull = true;
        foreach (IntermediateBoxData boxData in BoxDict.Values)
        {
            if (boxData.IsEmpty)
            {
                isFull = false;
            }
            else
            {
                isCanSend = true;
            }
            if (boxData.IsRequireFriendHelp)
            {
                // A box marked for friend help clears isCanRequestHelp. Nothing in this method
                // sets it back to true.
                isCanRequestHelp = false;
            }
        }
    }

    public static IntermediateShipData ParseFromProtobuffData(Intermediate_Ticket_Boat shipItemInfo)
    {
        IntermediateShipData shipData = new IntermediateShipData();
        shipData.ShipID = (int)shipItemInfo.boat_index;
        // No handler is attached yet on this fresh object, so setting the status raises nothing.
        shipData.ActionType = shipItemInfo.status;

        shipData.BackInTimeStam = (int)shipItemInfo.time;
        shipData.RequestHelp = shipItemInfo.request_help;
        shipData.HelpIndex = (int)shipItemInfo.help_index;
        shipData.DoubleReward = shipItemInfo.double_reward;
        shipData.DoubleRewardIndex = (int)shipItemInfo.double_reward_index;
        shipData.FillCount = (int)shipItemInfo.fill_count;

        // Requesting help is allowed only while help_index is 0 or less.
        shipData.isCanRequestHelp = !(shipData.HelpIndex > 0);

        shipData.BoxDict = new Dictionary<int, IntermediateBoxData>(shipItemInfo.current_ticket.Count);
        shipData.NextBoxDict = new Dictionary<int, IntermediateBoxData>(shipItemInfo.next_ticket.Count);
        // Every status other than WAITTING counts as sent out for all boxes, next-ticket boxes
        // included.
        bool isSendOut = shipData.ActionType != INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING;
        int motherShipIndex = 0;
        foreach (Ticket_Box boxItemInfo in shipItemInfo.current_ticket)
        {
            IntermediateBoxData boxData = IntermediateBoxData.ParseFromProtobuffData(boxItemInfo, shipData.ActionType);
            boxData.IsSendOut = isSendOut;
            // Box IDs are list positions starting at 0.
            boxData.BoxID = motherShipIndex;
            boxData.IsDouble = false;
            boxData.IsRequireFriendHelp = false;
            // help_index counts from 1. For example, help_index 2 marks the box at position 1.
            if (shipData.HelpIndex > 0 && motherShipIndex == shipData.HelpIndex - 1)
            {
                boxData.IsRequireFriendHelp = true;
            }
            // double_reward_index counts from 0. For example, index 2 marks the box at position 2.
            if (shipData.DoubleReward && motherShipIndex == shipData.DoubleRewardIndex)
            {
                boxData.IsDouble = true;
            }
            shipData.AddBoxData(boxData);
            motherShipIndex = motherShipIndex + 1;
        }

        motherShipIndex = 0;
        foreach (Ticket_Box boxItemInfo in shipItemInfo.next_ticket)
        {
            // Next-ticket boxes are always parsed as WAITTING and go straight into NextBoxDict, so
            // their events are not hooked.
            IntermediateBoxData boxData = IntermediateBoxData.ParseFromProtobuffData(boxItemInfo, INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING);
            boxData.IsSendOut = isSendOut;
            boxData.BoxID = motherShipIndex;
            boxData.IsDouble = false;
            boxData.IsRequireFriendHelp = false;
            shipData.NextBoxDict.Add(boxData.BoxID, boxData);
            motherShipIndex = motherShipIndex + 1;
        }

        // AddBoxData does not compute the flags, so they are set here once all boxes are in.
        shipData.RefreshStatus();
        return shipData;
    }

    /// <summary>
    /// Packs the ship index, request type, box index and diamond choice into a ticket request, with
    /// the ints cast to uint.
    /// </summary>
    public static Intermediate_Ticket_Request ConvertToRequestData(IntermediateShipData shipData, int boxId, INTERMEDIATE_TICKET_REQUEST_TYPE type, bool useDiamond = false)
    {
        return new Intermediate_Ticket_Request
        {
            boat_index = (uint)shipData.ShipID,
            type = type,
            box_index = (uint)boxId,
            use_diamond = useDiamond
        };
    }

    public static Clinet_request_help_friend ConvertToRequestFriendData(IntermediateShipData shipData, IntermediateBoxData boxData)
    {
        // Targets the friend that APFriendIsLandModel reports as active, and identifies the box by
        // the ship's grid and the box's BoxID.
        return new Clinet_request_help_friend
        {
            dest_user_id = (uint)APFriendIsLandModel.Instance.CurrentActiveFriendId,
            type = CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW,
            id = (uint)shipData.GridID,
            sub_id = (uint)boxData.BoxID
        };
    }
}
