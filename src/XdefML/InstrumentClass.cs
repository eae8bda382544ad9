namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the XdefML core constraint functional classes.
    /// </summary>
    public enum InstrumentClass
    {
        /// <summary>
        /// The User Module functional class.
        /// </summary>
        UserModule = 0,

        /// <summary>
        /// The Controller Module functional class.
        /// </summary>
        ControllerModule = 1,

        /// <summary>
        /// The DAU functional class.
        /// </summary>
        DAU = 2,

        /// <summary>
        /// The Recorder functional class.
        /// </summary>
        Recorder = 3,

        /// <summary>
        /// The Sensor Switch functional class.
        /// </summary>
        Switch = 4,

        /// <summary>
        /// The Sensor rack functional class.
        /// </summary>
        Rack = 5,

        /// <summary>
        /// The Sensor functional class.
        /// </summary>
        Sensor = 6
    }
}
