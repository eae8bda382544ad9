/*
 * Predicate that decides whether a given FTI component passes the filter.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IFilter
    {
        Boolean IsSatisfiedBy(IFtiComponent component);
    }
}
