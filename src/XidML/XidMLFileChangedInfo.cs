/*
 * Change record for a whole XidML file, adding nothing to the base data.
 */
namespace IXVIVEL.XidML
{
    public class XidMLFileChangedInfo : XidMLChangedInfo
    {
    }
}
