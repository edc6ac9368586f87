// Stand-in for the FlexRay message-manager host: the data model's enumerations, with the members the generator uses.

namespace torneTec.FlexRayMM.FlexRayDataModel.Interfaces
{
    /// <summary>
    /// Communication controller types.
    /// </summary>
    public enum ESupportedCCType
    {
        MFR4200,
        MFR4300,
        MFR4310,
        MFR4300GCM,
        ERAY,
        ERAY3
    }

    /// <summary>
    /// ECU board types.
    /// </summary>
    public enum ESupportedBoardType
    {
        Any,
        ES5_1JM_E_x,
        ES5_1MR_E,
        ES593_E,
        ES5_27BMR_E
    }

    /// <summary>
    /// Direction of a CC buffer.
    /// </summary>
    public enum EBufferDirection
    {
        TX,
        RX
    }

    /// <summary>
    /// Transmission mode of a transmit buffer.
    /// </summary>
    public enum EBufferTransmissionMode
    {
        Continuous,
        eSingleShot
    }

    /// <summary>
    /// Buffering type of a CC buffer.
    /// </summary>
    public enum EBufferingType
    {
        SINGLE
    }

    /// <summary>
    /// Content of the frame a CC buffer holds.
    /// </summary>
    public enum EFrameContentType
    {
        NULL,
        SyncFrame,
        LeadingCold,
        Startup
    }
}
