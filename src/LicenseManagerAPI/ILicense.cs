namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// A license, asked which modules it authorizes.
    /// </summary>
    public interface ILicense
    {
        bool IsProductAuthorized(Modules moduleName);
    }
}
