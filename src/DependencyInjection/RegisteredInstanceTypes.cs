/*
 * Serves as the key for the container's instance dictionary, pairing a name with a type so one
 * type can be held under several names. A key built from the type alone gets the name "Default".
 */
namespace IXVIVEL.DependencyInjection
{
    using System;

    internal class RegisteredInstanceTypes : IEquatable<RegisteredInstanceTypes>
    {
        public readonly string DefaultName = "Default";

        public RegisteredInstanceTypes(System.Type instanceType)
        {
            if (instanceType == null) throw new ArgumentNullException("instanceType");

            // A key from typeof(IFoo) alone equals one from ("Default", typeof(IFoo)), so both
            // lookups reach the same entry.
            this.InstanceName = this.DefaultName;
            this.InstanceType = instanceType;
        }

        public RegisteredInstanceTypes(string name, System.Type instanceType)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            if (instanceType == null) throw new ArgumentNullException("instanceType");

            this.InstanceName = name;
            this.InstanceType = instanceType;
        }

        public string InstanceName { get; set; }

        public System.Type InstanceType { get; set; }

        public bool Equals(RegisteredInstanceTypes other)
        {
            return this.InstanceName == other.InstanceName && this.InstanceType == other.InstanceType;
        }

        public override int GetHashCode()
        {
            // Types with the same short Name in different namespaces get equal hashes, but Equals
            // still separates them by full type.
            return this.InstanceName.GetHashCode() + this.InstanceType.Name.GetHashCode();
        }
    }
}
