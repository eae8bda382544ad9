/*
 * Change record that adds the affected component's name and type to the base change data.
 */
namespace IXVIVEL.XidML
{
    public class ComponentChangedInfo : XidMLChangedInfo
    {
        public string ComponentName { get; set; }
        public string ComponentType { get; set; }
    }
}
