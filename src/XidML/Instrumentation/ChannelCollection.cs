namespace IXVIVEL.XidML.Instrumentation
{
    using IXVIVEL.XidML.Descriptors;

    /// <summary>
    /// <see cref="IChannel"/> でのコレクションクラスです。
    /// </summary>
    internal class ChannelCollection
        : NamedItemCollection<IChannel>, IChannelCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelCollection"/> class.
        /// </summary>
        public ChannelCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelCollection"/> class.
        /// </summary>
        /// <param name="capacity">最初の容量サイズ</param>
        public ChannelCollection(int capacity)
            : base(capacity)
        {
        }
    }
}
