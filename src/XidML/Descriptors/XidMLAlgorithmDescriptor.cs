/*
 * Maps an algorithm type to a new helper object that yields that algorithm's default XML, or to
 * null when the type has no helper.
 */
using IXVIVEL.Common.DataTypes;

using IXVIVEL.XidML.Descriptors.Algorithms;
using IXVIVEL.XidML.Descriptors.Instrumentation;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors
{
    internal class XidMLAlgorithmDescriptor : IXidMLAlgorithmDescriptor
    {
        #region IXidMLAlgorithmDescriptor Members

        public IXMLDescriptor GetDescriptor(XidMLAlgorithmTypes algorithmType)
        {
            // Stays null for every case that only breaks and for any enum value the switch does
            // not list.
            IXMLDescriptor Descriptor = null;

            switch (algorithmType)
            {
                // This and seven other listed cases, None among them, break without a helper; only
                // Bitmap, BooleanSimple and UrlDefined set one.
                case XidMLAlgorithmTypes.AlgorithmLibrary:
                    break;
                case XidMLAlgorithmTypes.Bitmap:
                    Descriptor = new BitmapAlgorithmHelper();
                    break;
                case XidMLAlgorithmTypes.BooleanSimple:
                    Descriptor = new BooleanSimpleAlgorithmHelper();
                    break;
                case XidMLAlgorithmTypes.DifferenceOfMeans:
                    break;
                case XidMLAlgorithmTypes.HmacSHA1:
                    break;
                case XidMLAlgorithmTypes.HmacSHA256:
                    break;
                case XidMLAlgorithmTypes.Hyperrectangle:
                    break;
                case XidMLAlgorithmTypes.None:
                    break;
                case XidMLAlgorithmTypes.Plugin:
                    break;
                case XidMLAlgorithmTypes.TransferFunction:
                    break;
                case XidMLAlgorithmTypes.UrlDefined:
                    Descriptor = new UrlDefinedAlgorithmHelper();
                    break;
            }

            // Each call builds a new helper, and callers need a null check before using the
            // result.
            return Descriptor;
        }

        #endregion
    }
}
