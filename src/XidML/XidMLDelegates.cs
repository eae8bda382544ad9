namespace IXVIVEL.XidML
{
    /// <summary>
    /// Delegate for handling the change of data within a XidML node
    /// </summary>
    /// <param name="oldValue">Data value before change</param>
    /// <param name="newValue">Data value after change</param>
    public delegate void OnXidMLNodeDataChangedEventHandler(string oldValue, string newValue);

    /// <summary>
    /// Delegate for event handling when a XidML data change has occurred
    /// </summary>
    /// <param name="sender">XidML sender that the change occurred in</param>
    /// <param name="changeinfo">Aggregated information about the data change</param>
    /// <param name="okToCommitChange">True if the change can take place, false otherwise</param>
    /// <param name="failedInfo">Information on the data validation failure</param>
    public delegate void OnXidMLNodeDataValidateEventHandler(IXidMLNode sender, XidMLChangedInfo changeinfo, ref bool okToCommitChange, out DataValidateFailedInfo failedInfo);

    /// <summary>
    /// Delegate for event handling when a XidML data change fails to validate
    /// </summary>
    /// <param name="sender">XidML sender that the change failed on</param>
    /// <param name="failedInfo">Information on the data validation failure</param>
    public delegate void OnXidMLNodeDataValidateFailedEventHandler(IXidMLNode sender, DataValidateFailedInfo failedInfo);

    /// <summary>
    /// Delegate for event handling when a XidML file has been updated
    /// </summary>
    /// <param name="fileChangedInfo">New file transformation information</param>
    public delegate void OnXidMLFileChangedEvent(XidMLFileChangedInfo fileChangedInfo);

    /// <summary>
    /// Delegate for event handling when a XidML change has occurred
    /// </summary>
    /// <param name="sender">XidML sender that the change occurred in</param>
    /// <param name="fileChangedInfo">Aggregated information about the file change</param>
    public delegate void OnXidMLChangedEventHandler(IXidMLNode sender, XidMLChangedInfo fileChangedInfo);

    /// <summary>
    /// Delegate for event handling when a XidML change is about to be committed
    /// </summary>
    /// <param name="sender">XidML sender that the change will occur in</param>
    /// <param name="changeInfo">Aggregated information about the proposed change</param>
    /// <param name="okToCommitChange">True if the change can take place, false otherwise</param>
    /// <param name="failedInfo">Information on the validation failure</param>
    public delegate void OnXidMLChangedValidateEventHandler(IXidMLNode sender, XidMLChangedInfo changeInfo, ref bool okToCommitChange, out DataValidateFailedInfo failedInfo);

    /// <summary>
    /// Delegate for event handling when a XidML change fails to validate
    /// </summary>
    /// <param name="sender">XidML sender that the change failed on</param>
    /// <param name="failedInfo">Information on the validation failure</param>
    public delegate void OnXidMLChangedValidateFailedEventHandler(IXidMLNode sender, DataValidateFailedInfo failedInfo);

    /// <summary>
    /// Raised with a ComponentChangedInfo describing the change to a component.
    /// </summary>
    public delegate void OnComponentChangedEvent(ComponentChangedInfo info);
}
