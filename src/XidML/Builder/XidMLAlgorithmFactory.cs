/*
 * Builds algorithm objects chosen by an XidMLAlgorithmTypes value. The public instance Create
 * makes a new algorithm from the version stored at construction. The internal static Create
 * instead hands a caller-supplied navigator and version to the algorithm's constructor. Only
 * Bitmap, BooleanSimple, UrlDefined and WindowFunction produce an object. The other listed types
 * throw NotImplementedException, and any value not listed throws
 * UnrecognisedAlgorithmTypeException.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Algorithms;


namespace IXVIVEL.XidML.Builder
{
    /// <summary>
    /// Instances are used through IAlgorithmFactory, which exposes only the instance Create; the
    /// static overload is reachable only from inside the assembly.
    /// </summary>
    public class XidMLAlgorithmFactory: IAlgorithmFactory
    {
        private readonly IXidMLAlgorithmDescriptor AlgorithmDescriptor;
        /// <summary>
        /// The only constructor always assigns this field, so its value is the constructor
        /// argument, which itself defaults to V3_0_0.
        /// </summary>
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        /// <summary>
        /// The version chosen here applies to every algorithm this instance creates; it cannot be
        /// changed after construction because the field is readonly.
        /// </summary>
        public XidMLAlgorithmFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            // The descriptor is obtained through a new call to XidMLDescriptorFactory.Create at
            // each construction.
            AlgorithmDescriptor = XidMLDescriptorFactory.Create().GetAlgorithmDescriptor();
        }

        #region IAlgorithmFactory Members

        /// <summary>
        /// Only Bitmap, Boolean, UrlDefined and WindowFunction are built; the other known types
        /// throw NotImplementedException.
        /// </summary>
        public IAlgorithm Create(XidMLAlgorithmTypes algorithmType)
        {
            // Each branch tests one distinct enum value, so their order does not change the
            // result; for example, Create(XidMLAlgorithmTypes.Bitmap) on a factory built with
            // V3_0_0 returns new BitmapAlgorithm(V3_0_0).
            if (algorithmType == XidMLAlgorithmTypes.Arithmetic)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Polynomial)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Bitmap)
            {
                // The object is built from the version alone, with no existing XML supplied.
                return new BitmapAlgorithm(mXidMLVersion);
            }
            if (algorithmType == XidMLAlgorithmTypes.BooleanSimple)
            {
                return new BooleanSimpleAlgorithm(mXidMLVersion);
            }
            if (algorithmType == XidMLAlgorithmTypes.CompositeArithmetic)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.CompositeBoolean)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Conversion)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Count)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Difference)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Multiply)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.NumberToState)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.RollingCount)
            {
                throw new NotImplementedException();
            }
            // UrlDefined and WindowFunction sit after ten checks for unbuilt types, so adding
            // support for one of those types means replacing its throw with a constructor call
            // here.
            if (algorithmType == XidMLAlgorithmTypes.UrlDefined)
            {
                return new UrlDefinedAlgorithm(mXidMLVersion);
            }
            if (algorithmType == XidMLAlgorithmTypes.WindowFunction)
            {
                return new WindowFunctionAlgorithm(mXidMLVersion);
            }
            // Reached only for values not listed above, such as an out-of-range enum cast; these
            // throw a different exception from the known but unbuilt types.
            throw new UnrecognisedAlgorithmTypeException();
        }

        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Mirrors the public Create branch for branch, so a type supported in one must be added to
        /// both.
        /// </summary>
        internal static IAlgorithm Create(XidMLAlgorithmTypes algorithmType, XPathNavigator componentRootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            // Being static, this overload ignores any factory instance's stored version; the
            // caller must pass the version, which otherwise defaults to V3_0_0.
            if (algorithmType == XidMLAlgorithmTypes.Arithmetic)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Polynomial)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Bitmap)
            {
                // The navigator is passed to the algorithm unchanged, so it must already be
                // positioned at the component the caller wants wrapped.
                return new BitmapAlgorithm(componentRootNavigator, version);
            }
            if (algorithmType == XidMLAlgorithmTypes.BooleanSimple)
            {
                return new BooleanSimpleAlgorithm(componentRootNavigator, version);
            }
            if (algorithmType == XidMLAlgorithmTypes.CompositeArithmetic)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.CompositeBoolean)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Conversion)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Count)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Difference)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.Multiply)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.NumberToState)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.RollingCount)
            {
                throw new NotImplementedException();
            }
            if (algorithmType == XidMLAlgorithmTypes.UrlDefined)
            {
                return new UrlDefinedAlgorithm(componentRootNavigator, version);
            }
            if (algorithmType == XidMLAlgorithmTypes.WindowFunction)
            {
                return new WindowFunctionAlgorithm(componentRootNavigator, version);
            }
            // This is the same fallback as the instance Create, so both overloads reject an
            // unlisted value with the same exception type.
            throw new UnrecognisedAlgorithmTypeException();
        }

        #endregion
    }
}
