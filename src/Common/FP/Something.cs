namespace IXVIVEL.Common.FP
{
    /// <summary>
    /// A present value.
    /// </summary>
    public class Something<T> : Maybe<T>
    {
        public Something(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
