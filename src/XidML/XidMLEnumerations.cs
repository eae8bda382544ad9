using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides coordinate types supported by IXVIVEL.PMGS.
    /// </summary>
    public enum XidMLPackageCoordinateTypes
    {
        /// <summary>
        /// Offset, in words, to the Dependent Parameter from the start of the parent Block.
        /// </summary>
        OffsetWords,

        /// <summary>
        /// Offset, in bits, to the Dependent Parameter from the start of the parent Block.
        /// </summary>
        OffsetBits,

        /// <summary>
        /// Offset, in bytes, to the Dependent Parameter from the start of the parent Block.
        /// </summary>
        OffsetBytes,

        /// <summary>
        /// Offset, in bytes, to the Dependent Parameter from the start of the parent Message.
        /// </summary>
        OffsetAddress,

        /// <summary>
        /// Offset, in microseconds, to the Dependent Parameter from the start of the parent Block.
        /// </summary>
        OffsetuS,

        /// <summary>
        /// The cycle count where the Dependent Parameter can be found.
        /// </summary>
        MinorFrameNumber,

        /// <summary>
        /// The sequential order of the cycle where the Dependent Parameter can be found.
        /// </summary>
        MinorFrameIndex,

        /// <summary>
        /// The offset, in words, within the Message for the first word containing the parameter.
        /// </summary>
        MinorFrameOffsetWords,

        /// <summary>
        /// The offset, in bits, within the Message that the parameter starts on.
        /// </summary>
        MinorFrameOffsetBits,

        /// <summary>
        /// The offset, in number of words, from the transfer frame marker to the data.
        /// </summary>
        WordNumber,

        /// <summary>
        /// The identifier of an encapsulated command message.
        /// A valid combination of LD#, Mode, RT# and Sub-address/Word Count.
        /// </summary>
        Identifier
    }

    /// <summary>
    /// Provides algorithm types supported by IXVIVEL.PMGS.
    /// </summary>
    public enum XidMLAlgorithmTypes
    {
        /// <summary>
        /// The parameter is an alarm.
        /// </summary>
        Alarm,

        /// <summary>
        /// The parameter's value maps to a combination of BitEnumerations.
        /// </summary>
        BitEnumeration,

        /// <summary>
        /// The parameter is a logical combination of a non-Boolean data
        /// elements consisting of one or more Boolean flags.
        /// </summary>
        Bitmap,

        /// <summary>
        /// The parameter is a Boolean value with defined True and False values.
        /// </summary>
        BooleanSimple,

        /// <summary>
        /// The parameter's fields are defined using multiple algorithms.
        /// </summary>
        CombinedAlgorithm,

        /// <summary>
        /// The parameter's value is defined by a MathML expression.
        /// </summary>
        MathML,

        /// <summary>
        /// The parameter's value is defined by an amplitude.
        /// </summary>
        NSamplesInOneSampleOutAmplitude,

        /// <summary>
        /// The parameter's value is defined by an average.
        /// </summary>
        NSamplesInOneSampleOutAverage,

        /// <summary>
        /// The parameter's value is defined by a minimum.
        /// </summary>
        NSamplesInOneSampleOutMinimum,

        /// <summary>
        /// The parameter's value is the root mean square.
        /// </summary>
        NSamplesInOneSampleOutRMS,

        /// <summary>
        /// The parameter's value is defined by a polynomial.
        /// </summary>
        Polynomial,

        /// <summary>
        /// The parameter's value maps to a set of enumerations.
        /// </summary>
        Table,

        /// <summary>
        /// The parameter's value is defined by an Uncertainty Modeler file.
        /// </summary>
        UrlDefined,

        /// <summary>
        /// The parameter's value is defined by a window function.
        /// </summary>
        WindowFunction,

        /// <summary>
        /// The parameter's value is defined by an algorithm.
        /// </summary>
        Algorithm,

        /// <summary>
        /// No algorithm type.
        /// </summary>
        None,

        /// <summary>
        /// The parameter's value is defined by an algorithm library.
        /// </summary>
        AlgorithmLibrary,

        /// <summary>
        /// The parameter's value is the difference of means.
        /// </summary>
        DifferenceOfMeans,

        /// <summary>
        /// The parameter's value is an HMAC-SHA1 hash.
        /// </summary>
        HmacSHA1,

        /// <summary>
        /// The parameter's value is an HMAC-SHA256 hash.
        /// </summary>
        HmacSHA256,

        /// <summary>
        /// The parameter's value is defined by a hyperrectangle.
        /// </summary>
        Hyperrectangle,

        /// <summary>
        /// The parameter's value is defined by a plugin.
        /// </summary>
        Plugin,

        /// <summary>
        /// The parameter's value is defined by a transfer function.
        /// </summary>
        TransferFunction,

        /// <summary>
        /// The parameter's value is defined by an arithmetic expression.
        /// </summary>
        Arithmetic,

        /// <summary>
        /// The parameter's value is defined by a composite arithmetic expression.
        /// </summary>
        CompositeArithmetic,

        /// <summary>
        /// The parameter's value is defined by a composite Boolean expression.
        /// </summary>
        CompositeBoolean,

        /// <summary>
        /// The parameter's value is defined by a conversion.
        /// </summary>
        Conversion,

        /// <summary>
        /// The parameter's value is a count.
        /// </summary>
        Count,

        /// <summary>
        /// The parameter's value is a difference.
        /// </summary>
        Difference,

        /// <summary>
        /// The parameter's value is a product.
        /// </summary>
        Multiply,

        /// <summary>
        /// The parameter's value maps a number to a state.
        /// </summary>
        NumberToState,

        /// <summary>
        /// The parameter's value is a rolling count.
        /// </summary>
        RollingCount
    }
}
