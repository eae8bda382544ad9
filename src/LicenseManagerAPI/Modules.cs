namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// The licensed modules, keyed in LicenseContent by their int values. No module is named by
    /// any caller, so none is declared here.
    /// </summary>
    public enum Modules
    {
    }
}
