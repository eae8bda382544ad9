namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLCalvitecPackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        /// <summary>
        /// Returns the Calvitec Location skeleton, holding the minor frame index and the word
        /// offset.
        /// </summary>
        public string GetDefaultXML()
        {
            return CalvitecPackageContentLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
