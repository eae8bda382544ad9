using System;
using System.Globalization;

namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// The vendor-name lookups of ParameterReference elements that an instrument, a channel and a
    /// channel group share.
    /// </summary>
    internal static class ParameterReferencesHelper
    {
        /// <summary>
        /// Returns the text of the first ParameterReference whose VendorName matches. Throws when
        /// there is no match, rather than returning null.
        /// </summary>
        internal static string GetParameterReferenceUsingVendorName(IXidMLNode rootNode, string vendorName)
        {
            if (string.IsNullOrEmpty(vendorName))
            {
                throw new ArgumentNullException("vendorName");
            }

            IXidMLNode node = rootNode.SelectSingleNode(GetVendorNameXPath(vendorName));
            if (node == null)
            {
                throw new NonExistentParameterReferenceException(
                    string.Format(
                        CultureInfo.InvariantCulture, "A parameter reference with vendor name '{0}' does not exist",
                        vendorName));
            }

            return node.Value;
        }

        internal static bool ParameterReferenceWithVendorNameExists(IXidMLNode rootNode, string vendorName)
        {
            if (string.IsNullOrEmpty(vendorName))
            {
                throw new ArgumentNullException("vendorName");
            }

            return rootNode.NodeExists(GetVendorNameXPath(vendorName));
        }

        private static string GetVendorNameXPath(string vendorName)
        {
            return string.Format(@"./Parameters/ParameterReference[@VendorName=""{0}""]", vendorName);
        }
    }
}
