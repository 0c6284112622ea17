namespace GUI.Win.Controls
{
    /// <summary>
    /// The state of the operation an OperationControls drives with its start, pause and stop
    /// buttons.
    /// </summary>
    public enum OperationControlState
    {
        Stopped,
        Started,
        Paused
    }
}
