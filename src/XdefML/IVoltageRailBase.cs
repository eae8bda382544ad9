/*
 * Holds the voltage and polarity that consumed and supplied rail types share.
 */
namespace IXVIVEL.XdefML
{
    public interface IVoltageRailBase
    {
        float Voltage { get; set; }
        VoltagePolarity Polarity { get; set; }
    }
}
