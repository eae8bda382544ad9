namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// An algorithm of the Bitmap type; it adds nothing to the members every algorithm has.
    /// </summary>
    public interface IBitmapAlgorithm : IAlgorithm, IFtiComponent, IXidMLObject
    {
    }
}
