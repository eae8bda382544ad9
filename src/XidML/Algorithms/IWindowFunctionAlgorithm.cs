/*
 * Declares an algorithm that holds a collection of windows keyed by input parameter name, with
 * lookup, existence checks, creation and removal. A window can also be found by its input argument
 * name.
 */
using System;
using System.Collections.Generic;

namespace IXVIVEL.XidML.Algorithms
{
    public interface IWindowFunctionAlgorithm : IAlgorithm, IFtiComponent, IXidMLObject
    {
        ICollection<IWindow> Windows { get; }

        bool WindowExists(string inputParamterName);
        IWindow GetWindow(string inputParamterName);
        IWindow GetWindowUsingInputArgumentName(string argumentName);

        IWindow CreateAndAddWindow(string inputParamterName);
        /// <summary>
        /// Overload that sets the bounds and index range at creation; each of these may be passed
        /// as null.
        /// </summary>
        IWindow CreateAndAddWindow(string inputParamterName, Nullable<double> maximumAllowedValue, Nullable<double> minimumAllowedValue, Nullable<int> startIndex, Nullable<int> endIndex);
        void RemoveWindow(string inputParamterName);
    }
}
