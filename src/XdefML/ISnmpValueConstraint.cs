namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Marks a constraint that can stand as the syntax of a SNMP variable
    /// </summary>
    public interface ISnmpValueConstraint
    {
    }
}
