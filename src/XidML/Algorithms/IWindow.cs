/*
 * Describes one window of a window-function algorithm: its input, named by parameter or argument,
 * plus bounds and an index range, each of which may be null.
 */
using System;

namespace IXVIVEL.XidML.Algorithms
{
    public interface IWindow
    {
        string InputParameterName { get; set; }
        string InputArgumentName { get; set; }
        Nullable<double> MaximumAllowedValue { get; set; }
        Nullable<double> MinimumAllowedValue { get; set; }
        Nullable<int> StartIndex { get; set; }
        Nullable<int> EndIndex { get; set; }
    }
}
