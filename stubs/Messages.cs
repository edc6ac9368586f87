// Stand-in for the FlexRay message-manager host: its message interface, as the generator calls it.

namespace torneTec.FlexRayMM.MessageManager.Interfaces
{
    /// <summary>
    /// Sends a message to the host's message manager.
    /// </summary>
    public delegate void SendMessage(MessageIDList id, MessagePriority priority, object sender, params string[] args);

    /// <summary>
    /// Message numbers of the host's message list.
    /// </summary>
    public enum MessageIDList
    {
        ERR_BUFFERNUM = 600,
        ERR_CHANGEACCESS = 601,
        ERR_DOUBLE_BUFNUM = 602,
        ERR_DOUBLE_BUF_ID = 603,
        ERR_DOUBLE_BUF_TX = 604,
        ERR_FIFO_NOTATTACHED = 605,
        ERR_NOSYNCINBUF = 606,
        LS_CodeFileIntoChiFileInserted = 700
    }

    /// <summary>
    /// Priority of a message.
    /// </summary>
    public enum MessagePriority
    {
        Default,
        High,
        Error
    }
}
