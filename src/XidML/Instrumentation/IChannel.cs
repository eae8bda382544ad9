/*
 * Declares a channel that carries settings, specifications, parameters and processes, together
 * with a direction, a vendor name and one Link property. A link can be attached as an instance or
 * as a reference by name. LinkExists sits beside separate checks for references and for instances,
 * so callers can tell the two apart.
 */
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XidML.Links;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Instrumentation
{
    public interface IChannel : ISettings, ISpecifications, IParameters, IProcesses
    {
        IFtiComponent ParentComponent { get; }

        bool SupportsModes { get; }

        string VendorName { get; set; }

        IParameterCollection Parameters { get; }
        
        ChannelDirection Direction { get; set; }

        ILink Link { get; set; }
        string LinkName { get; }

        #region LinkRefence

        void AddLink(ILink link);
        ILink CreateAndAddLink(string linkName);

        void AddLinkReference(ILink link);
        void AddLinkReference(string linkName);

        void RemoveLink(ILink link);
        void RemoveLink(string linkName);

        bool LinkExists(string linkName);
        bool LinkReferenceExists(string linkName);
        bool LinkInstanceExists(string linkName);

        #endregion

    }
}
