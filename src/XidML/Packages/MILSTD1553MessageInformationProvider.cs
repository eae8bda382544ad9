/*
 * Maps each MIL-STD-1553 message element name to a MILSTD1553MessageInformation holding a default
 * remote terminal and sub-address, and whether each may change, for both ends of the message. The
 * table is filled once per instance by the constructor and never changed afterwards.
 * GetInformation finds the package's message child with the XPath built by GetMessageNodeXPath,
 * then uses that child's NodeName as the key into the table. A package whose message child is
 * missing, or whose name is not a key, makes the lookup throw rather than return a default.
 */
using System.Collections.Generic;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Packages
{
    public class MILSTD1553MessageInformationProvider
    {
        #region Constructors
        public MILSTD1553MessageInformationProvider()
        {
            // The field initialiser for mMessageInfromation runs before this body, so the
            // dictionary already exists when it is filled.
            GatherMessageInformation(mMessageInfromation);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The package must also be an XidMLObject, since the cast is needed to reach its root
        /// node; the message child under that root decides which table entry is returned.
        /// </summary>
        public MILSTD1553MessageInformation GetInformation(IMILSTD1553Package package)
        {
            if(package == null)
            {
                throw new System.ArgumentException("package");
            }

            return GetPackageInformation(GetMessageNode(((XidMLObject)package).RootXidMLNode));
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// NodeName must match a key exactly; the dictionary indexer throws KeyNotFoundException
        /// for any other name. A null node, as when GetMessageNode found no message child, throws
        /// ArgumentNullException instead.
        /// </summary>
        internal MILSTD1553MessageInformation GetPackageInformation(IXidMLNode packageNode)
        {
            if(packageNode == null)
            {
                throw new System.ArgumentNullException("packageNode");
            }

            return mMessageInfromation[packageNode.NodeName];
        }

        /// <summary>
        /// The message node is the child of the package root whose local name is one of the ten
        /// message kinds listed in GetMessageNodeXPath.
        /// </summary>
        internal static IXidMLNode GetMessageNode(IXidMLNode packageRootNode)
        {
            if(packageRootNode == null)
            {
                throw new System.ArgumentException("packageRootNode");
            }

            return packageRootNode.SelectSingleNode(GetMessageNodeXPath());
        }

        /// <summary>
        /// local-name() matches the element regardless of namespace prefix. The ten names here are
        /// the same ten keys added in GatherMessageInformation, so a new message kind has to be
        /// added in both places or the lookup will fail for it.
        /// </summary>
        internal static string GetMessageNodeXPath()
        {
            var xpath = "./*[local-name(.)= 'BusControllerToRemoteTerminal'";
            xpath += " or local-name(.) = 'RemoteTerminalToBusController'";
            xpath += " or local-name(.) = 'RemoteTerminalToRemoteTerminal'";
            xpath += " or local-name(.) = 'BusControllerToAllRemoteTerminals'";
            xpath += " or local-name(.) = 'RemoteTerminalToAllRemoteTerminals'";
            xpath += " or local-name(.) = 'ModeNoData'";
            xpath += " or local-name(.) = 'ModeTransmitData'";
            xpath += " or local-name(.) = 'ModeReceiveData'";
            xpath += " or local-name(.) = 'BroadcastModeNoData'";
            xpath += " or local-name(.) = 'BroadcastModeReceiveData']";

            return xpath;
        }

        /// <summary>
        /// Each entry takes two groups of four values. For BusControllerToRemoteTerminal the first
        /// group (BusController, false, NotApplicable, false) is a fixed bus-controller end and the
        /// second (RT_2, true, SubAddress_Any, true) an end whose defaults may be changed.
        /// Broadcast kinds give RT_31_Broadcast with false but SubAddress_Any with true, so only
        /// the sub-address stays adjustable. Mode kinds reuse shapes from above: ModeNoData and
        /// ModeReceiveData equal BusControllerToRemoteTerminal, ModeTransmitData equals
        /// RemoteTerminalToBusController, and both broadcast mode kinds equal
        /// BusControllerToAllRemoteTerminals.
        /// </summary>
        private void GatherMessageInformation(IDictionary<string, MILSTD1553MessageInformation> messageInfromation)
        {
            messageInfromation.Add("BusControllerToRemoteTerminal", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false, MILSTD1553RemoteTerminalValues.RT_2, true, MILSTD1553SubAddressValues.SubAddress_Any, true));
            messageInfromation.Add("RemoteTerminalToBusController", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.RT_1, true, MILSTD1553SubAddressValues.SubAddress_Any, true, MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false));
            messageInfromation.Add("RemoteTerminalToRemoteTerminal", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.RT_1, true, MILSTD1553SubAddressValues.SubAddress_Any, true, MILSTD1553RemoteTerminalValues.RT_2, true, MILSTD1553SubAddressValues.SubAddress_Any, true));
            messageInfromation.Add("BusControllerToAllRemoteTerminals", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false, MILSTD1553RemoteTerminalValues.RT_31_Broadcast, false, MILSTD1553SubAddressValues.SubAddress_Any, true));
            messageInfromation.Add("RemoteTerminalToAllRemoteTerminals", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.RT_1, true, MILSTD1553SubAddressValues.SubAddress_Any, true, MILSTD1553RemoteTerminalValues.RT_31_Broadcast, false, MILSTD1553SubAddressValues.SubAddress_Any, true));

            messageInfromation.Add("ModeNoData", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false, MILSTD1553RemoteTerminalValues.RT_2, true, MILSTD1553SubAddressValues.SubAddress_Any, true));
            messageInfromation.Add("ModeTransmitData", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.RT_1, true, MILSTD1553SubAddressValues.SubAddress_Any, true, MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false));
            messageInfromation.Add("ModeReceiveData", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false, MILSTD1553RemoteTerminalValues.RT_2, true, MILSTD1553SubAddressValues.SubAddress_Any, true));
            messageInfromation.Add("BroadcastModeNoData", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false, MILSTD1553RemoteTerminalValues.RT_31_Broadcast, false, MILSTD1553SubAddressValues.SubAddress_Any, true));
            messageInfromation.Add("BroadcastModeReceiveData", new MILSTD1553MessageInformation(MILSTD1553RemoteTerminalValues.BusController, false, MILSTD1553SubAddressValues.NotApplicable, false, MILSTD1553RemoteTerminalValues.RT_31_Broadcast, false, MILSTD1553SubAddressValues.SubAddress_Any, true));
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Uses the default case-sensitive string comparer, so element names must match the keys'
        /// casing exactly.
        /// </summary>
        private readonly IDictionary<string, MILSTD1553MessageInformation> mMessageInfromation = new Dictionary<string, MILSTD1553MessageInformation>();
        #endregion
    }

}
