/*
 * Describes a supply rail listed under PowerAvailable, with its available power in watts.
 */
namespace IXVIVEL.XdefML
{
    public interface ISupplyVoltageRail : IVoltageRailBase
    {
        float PowerAvailableInWatts { get; set; }
    }
}
