namespace IXVIVEL.LicenseManagerAPI
{
    public static class LicenseFactory
    {
        /// <summary>
        /// The content argument is ignored, and every call returns a new license that grants
        /// everything.
        /// </summary>
        public static ILicense Create(LicenseContent licenseContent)
        {
            return new NullLicense();
        }
    }
}
