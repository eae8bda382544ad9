/*
 * Static helpers that return new, default-constructed package parts typed as their interfaces, so
 * callers never name the concrete classes. Only the sync word complement takes an argument, and
 * that argument picks the strategy it is given.
 */
using IXVIVEL.Common.DataTypes;
namespace IXVIVEL.XidML.Packages
{
    public class IRIG106Chp4PackagePartFactory
    {
        public static ISynchronizationStrategy CreateSynchronizationStrategy()
        {
            ISynchronizationStrategy instance = new SynchronizationStrategy();
            return instance;
        }

        public static ISFID CreateSFID()
        {
            ISFID instance = new SFID();
            return instance;
        }

        public static IURC CreateURC()
        {
            IURC instance = new URC();
            return instance;
        }

        /// <summary>
        /// FAC selects the FAC strategy; every other SynchWordComplementTypes value gets the FCC
        /// one.
        /// </summary>
        public static ISyncWordComplement CreateSyncWordComplement(SynchWordComplementTypes type)
        {
            ISyncWordComplement instance = new SyncWordComplement();
            ISyncWordComplementStrategy strategy = null;
            if (type == SynchWordComplementTypes.FAC)
            {
                strategy = new FACSyncWordComplementStrategy();
            }
            else
            {
                strategy = new FCCSyncWordComplementStrategy();
            }
            instance.SyncWordComplementStrategy = strategy;
            return instance;
        }
    }
}
