/*
 * Binds an argument name to a parameter, held both by reference name and as the resolved object.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IAlgorithmArgument : IXidMLObject
    {
        String Name { get; set; }

        String ParameterReference { get; set; }

        IParameter Parameter { get; }
    }
}
