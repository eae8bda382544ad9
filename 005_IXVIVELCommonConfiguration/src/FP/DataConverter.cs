namespace IXVIVEL.Common.FP
{
    /// <summary>
    /// Text conversions. OptionHelper imports it with using static but calls none of its members,
    /// so it holds none.
    /// </summary>
    public static class DataConverter
    {
    }
}
