namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// This is the null implementation (also known as the Null Object pattern) of the
    /// ILicense interface.
    /// </summary>
    class NullLicense : ILicense
    {
        #region ILicense Members

        /// <summary>
        /// Always grants access, whatever module is asked for.
        /// </summary>
        public bool IsProductAuthorized(Modules moduleName)
        {
            return true;
        }

        #endregion
    }
}
