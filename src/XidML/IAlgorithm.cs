/*
 * Describes an algorithm component by its input and output sides. Each side can be reached in two
 * ways. One is through parameters, held in parameter and parameter-reference collections and
 * added, fetched, checked or removed by name. The other is through argument names held in plain
 * string lists. For both parameters and arguments, each side also reports optional minimum and
 * maximum counts as nullable integers.
 */
using System;
using System.Collections.Generic;
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML
{
    public interface IAlgorithm : IFtiComponent, IXidMLObject
    {
        IParameterCollection InputParameters { get; }

        IParameterReferenceCollection InputParameterReferences { get; }

        Nullable<Int32> MaximumNumberOfInputParameters { get; }

        Nullable<Int32> MinimumNumberOfInputParameters { get; }

        IParameterCollection OutputParameters { get; }

        IParameterReferenceCollection OutputParameterReferences { get; }

        Nullable<Int32> MinimumNumberOfOutputParameters { get; }

        Boolean InputParameterExists(String name);

        Boolean OutputParameterExists(String name);

        IParameter GetInputParameter(String parameterName);

        IParameter GetOutputParameter(String parameterName);

        void AddInputParameter(String parameterName);

        void AddOutputParameter(String parameterName);

        void RemoveInputParameter(String parameterName);

        void RemoveOutputParameter(String parameterName);

        /// <summary>
        /// Arguments are plain names, kept apart from the parameter collections above. The argument
        /// add, remove and exists methods below work on these same names.
        /// </summary>
        IList<String> InputArguments { get; }

        Nullable<Int32> MaximumNumberOfInputArguments { get; }

        Nullable<Int32> MinimumNumberOfInputArguments { get; }

        IList<String> OutputArguments { get; }

        Nullable<Int32> MaximumNumberOfOutputParameters { get; }

        Nullable<Int32> MaximumNumberOfOutputArguments { get; }

        Nullable<Int32> MinimumNumberOfOutputArguments { get; }

        Boolean InputArgumentExists(String name);

        Boolean OutputArgumentExists(String name);

        void AddInputArgument(String argumentName);

        void AddOutputArgument(String argumentName);

        void RemoveInputArgument(String argumentName);

        void RemoveOutputArgument(String argumentName);
    }
}
