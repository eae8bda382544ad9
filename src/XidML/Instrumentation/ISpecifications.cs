/*
 * Specification container: specifications are added as name and value strings, optionally with a
 * Type for the value, and removed or checked by name.
 */
using System;

namespace IXVIVEL.XidML.Instrumentation
{
    public interface ISpecifications
    {
        ISpecificationCollection Specifications { get; }
        
        #region Specification
        ISpecification AddSpecification(string specificationName, string specificationValue);
        ISpecification AddSpecification(string specificationName, string specificationValue, Type settingType);

        void RemoveSpecification(string specificationName);

        bool SpecificationExists(string specificationName);
        #endregion  
    }
}
