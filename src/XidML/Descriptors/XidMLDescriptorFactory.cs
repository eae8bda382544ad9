/*
 * Builds descriptor objects: the public static Create needs no instance or arguments and returns a
 * new XidMLDescriptor_3_0_0 on each call.
 */
namespace IXVIVEL.XidML.Descriptors
{
    public class XidMLDescriptorFactory
    {
        public static IXidMLDescriptor Create()
        {
            return new XidMLDescriptor_3_0_0();
        }
        /// <summary>
        /// Every version value, including XidML_0_2_2 and Unknown, yields a new
        /// XidMLDescriptor_3_0_0, so the argument never changes the result.
        /// </summary>
        private IXidMLDescriptor Create(XidMLVersions version)
        {
            if (version == XidMLVersions.XidML_0_2_2 || version == XidMLVersions.Unknown)
            {
                return new XidMLDescriptor_3_0_0();
            }
            else
            {
                return new XidMLDescriptor_3_0_0();
            }
        }
    }
}
