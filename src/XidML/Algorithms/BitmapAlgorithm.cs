using System.Xml.XPath;

namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Edits an algorithm of the Bitmap type through the members every algorithm has.
    /// </summary>
    internal class BitmapAlgorithm : Algorithm, IBitmapAlgorithm
    {
        internal BitmapAlgorithm(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // A new instance starts from the default XML of the algorithm descriptor for the
            // Bitmap type.
            var defaultXML = mXidMLDescriptor.GetAlgorithmDescriptor().GetDescriptor(XidMLAlgorithmTypes.Bitmap).GetDefaultXML();
            this.InitialiseWithXML(defaultXML);
        }
        internal BitmapAlgorithm(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }

        internal override void Update()
        {
            if (this.UpdateDelegate != null)
                this.UpdateDelegate(this);
        }
    }
}
