using System.Collections.Generic;
using System.Globalization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// A parameter location collection allows locations to be queried by parameter
	/// name as opposed to queried collectively. 
	/// </summary>
	/// <remarks>Note that parameter names are required to be case insensitive, However,
	/// it is not enforced to make internal usage faster.  Care must be taken ensure 
	/// that calling code ensures that the parameter name is case sensitive identical 
	/// to what has been defined in the real parameter reference collection.</remarks>
	internal class ParameterLocationCollection : IParameterLocationCollection
	{
		#region Private data

		/// <summary>
		/// Contains our parameters
		/// </summary>
		private readonly IDictionary<string, IList<IPackageContentLocation>> mParameters = new Dictionary<string, IList<IPackageContentLocation>>();

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public ParameterLocationCollection()
		{ }

		#region ParameterReferenceCollection Members

		/// <summary>
		/// Gets a collection of parameter names represented by this
		/// collection.
		/// </summary>
		public ICollection<string> ParameterNames
		{
			get
			{
				return mParameters.Keys;
			}
		}

		/// <summary>
		/// Adds a parameter and its locations.
		/// </summary>
		/// <param name="parameterName">The parameter name</param>
		/// <param name="locations">A list of locations corresponding to the parameter.</param>
		public void Add(string parameterName, IList<IPackageContentLocation> locations)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new System.ArgumentNullException("parameter");
			}
			if (locations == null)
			{
				throw new System.ArgumentNullException("locations");
			}

			// Dictionary.Add throws on a duplicate name. Keys use the default comparer, so lookups
			// are case sensitive.
			mParameters.Add(parameterName, locations);
		}

		/// <summary>
		/// Gets a list of package locations associated with the
		/// specified parameter.
		/// </summary>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <returns>A list of IPackageContentLocation objects</returns>
		public IList<IPackageContentLocation> GetParameterLocations(string parameterName)
		{
			if (string.IsNullOrEmpty(parameterName))
			{
				throw new System.ArgumentNullException("parameterName");
			}

			// An unknown name throws rather than returning an empty list.
			if (!mParameters.ContainsKey(parameterName))
			{
				throw new NonExistentParameterException(
					string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' does not exist", parameterName));
			}

			return mParameters[parameterName] ;
		}
		#endregion
	}
}
