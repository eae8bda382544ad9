namespace IXVIVEL.StandardApplicationFramework
{
    /// <summary>
    /// Application info, as given by the CmdML application element.
    /// </summary>
    public interface IApplicationInformation
    {
        string ApplicationName { get; set; }

        string Version { get; set; }

        string ShortDescription { get; set; }

        string ReleaseYear { get; set; }

        string EmailAddress { get; set; }

        string TelephoneNumber { get; set; }

        string ApplicationIcon { get; set; }
    }
}
