using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Defines a collection of packages
	/// </summary>
	internal class PackagesCollection : IPackagesCollection
	{
		#region Private collections

		private readonly Dictionary<string, IPackage> mPackages;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		internal PackagesCollection()
		{
			mPackages = new Dictionary<string, IPackage>();
		}

		#region IEnumerable<IPackage> Members
		public IEnumerator<IPackage> GetEnumerator()
		{
			return mPackages.Values.GetEnumerator();
		}
		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Used to get an enumeration over the whole collection
		/// </summary>
		/// <returns></returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region IPackagesCollection Members

		/// <summary>
		/// Gets a package for the specified package name. If the 
		/// package does not exist, an exception is thrown.
		/// </summary>
		/// <param name="packageName">THe package name</param>
		/// <returns>THe requested package</returns>
		public IPackage this[string packageName]
		{
			get
			{
				IPackage package;
				// The exception message is just the package name, because the name is passed as
				// the format string. Braces in a name would make Format throw.
				if (!mPackages.TryGetValue(packageName, out package))
				{
					throw new NonExistentPackageException(String.Format(CultureInfo.InstalledUICulture, packageName));
				}
				return package;
			}
			// This setter only checks that the key exists and never stores the value, so an
			// assignment has no effect.
			set
			{
				if (!mPackages.ContainsKey(packageName))
				{
					throw new NonExistentPackageException(String.Format(CultureInfo.InstalledUICulture, packageName));
				}
			}
		}
		/// <summary>
		/// Checks for the existance of a package with the supplied name
		/// </summary>
		/// <param name="packageName">The name of the package</param>
		/// <returns></returns>
		public bool HasPackage(string packageName)
		{
			return mPackages.ContainsKey(packageName);
		}

		public bool TryGetPackage(string packageName, out IPackage package)
		{
			return mPackages.TryGetValue(packageName, out package);
		}

		/// <summary>
		/// Gets a count of the number of packages contained
		/// in this collection
		/// </summary>
		public int Count
		{
			get
			{
				return mPackages.Count;
			}
		}
		/// <summary>
		/// Gets a collection of package names represented by this
		/// collection.
		/// </summary>
		public IList<string> PackageNames
		{
			get
			{
				return GetPackageNames();
			}
		}

		/// <summary>
		/// Gets an (immutable) list of all packages represented by this
		/// collection.
		/// </summary>
		public IList<IPackage> Packages
		{
			get
			{
				return GetPackages();
			}
		}
		#endregion
		#region PackagesCollection

		/// <summary>
		/// Adds a package to the collection
		/// </summary>
		/// <param name="package"></param>
		internal void Add(IPackage package)
		{
			if (package == null)
			{
				throw new ArgumentNullException("package");
			}

			// A package with a null Name throws NullReferenceException here, not an argument
			// exception.
			string packageName = package.Name;

			if (packageName.Length == 0)
			{
				throw new InvalidComponentNameException(String.Format(CultureInfo.InstalledUICulture, "No zero length strings"));
			}

			// A duplicate name throws ArgumentException from the dictionary.
			mPackages.Add(packageName, package);
		}

		/// <summary>
		/// Removes a package from the collection
		/// </summary>
		/// <param name="packageName">The package name</param>
		internal void RemovePackage(string packageName)
		{
			// Removing a name that is not present is silently ignored.
			mPackages.Remove(packageName);
		}

		/// <summary>
		/// Helper function used to extract a package names collection.
		/// </summary>
		/// <returns>Immutable packages collection.</returns>
		protected IList<IPackage> GetPackages()
		{

			// A copy is made so callers cannot change the internal dictionary through the returned
			// list.
			List<IPackage> mutablePackages = new List<IPackage>();

			foreach (IPackage package in mPackages.Values)
			{
				mutablePackages.Add(package);
			}

			return mutablePackages.AsReadOnly();
		}

		/// <summary>
		/// Helper function used to extract a package name collection.
		/// </summary>
		/// <returns>Immutable packages names collection.</returns>
		protected IList<string> GetPackageNames()
		{

			List<string> mutablePackageNames = new List<string>();

			foreach (string packageName in mPackages.Keys)
			{
				mutablePackageNames.Add(packageName);
			}

			return mutablePackageNames.AsReadOnly();
		}

		#endregion
	}
}
