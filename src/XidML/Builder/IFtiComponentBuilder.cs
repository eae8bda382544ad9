/*
 * Groups the factories for every component kind (documentation, instruments, packages, algorithms,
 * parameter units, parameters and links) behind one object.
 */
namespace IXVIVEL.XidML.Builder
{
    public interface IFtiComponentBuilder
    {
        IDocumentationFactory DocumentationFactory { get; }
        IInstrumentFactory InstrumentFactory { get; }
        IPackageFactory PackageFactory { get; }
        IAlgorithmFactory AlgorithmFactory { get; }
        IParameterUnitFactory ParameterUnitFactory { get; }
        IParameterFactory ParameterFactory { get; }
        ILinkFactory LinkFactory { get; }
    }
}
