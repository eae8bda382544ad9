/*
 * Describes a rail listed under PowerConsumption, bounded by minimum and maximum consumed watts.
 */
namespace IXVIVEL.XdefML
{
    public interface IVoltageRail : IVoltageRailBase
    {
        float MinimumPowerConsumedInWatts { get; set; }
        float MaximumPowerConsumedInWatts { get; set; }
    }
}
