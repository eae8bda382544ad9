/*
 * Gives the polarity a voltage rail carries, as stored on IVoltageRailBase.
 */
namespace IXVIVEL.XdefML
{
    public enum VoltagePolarity
    {
        Positive, 
        Negative, 
        Both
    }
}
