/*
 * Reads localized strings from an assembly's embedded resources for one culture, optionally
 * filling format placeholders. Every constructor ends in InitializeMembers, which builds the
 * ResourceManager and stores the culture that both GetString overloads pass to it.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.Resources;
using System.Threading;

namespace IXVIVEL.Utilities
{
	public class ResourceStringsManager
	{
		/// <summary>
		/// The culture is captured once from the calling thread here; later changes to the thread's
		/// culture do not affect this instance.
		/// </summary>
		public ResourceStringsManager( string resourceBaseName, Assembly assembly )
			: this( resourceBaseName, assembly, Thread.CurrentThread.CurrentCulture )
		{
		}

		public ResourceStringsManager( string resourceBaseName, Uri assemblyUrl )
		{
			if( assemblyUrl == null ) throw new ArgumentNullException( "assemblyUrl" );

			// The URI's LocalPath is loaded as an assembly file before initialization.
			InitializeMembers( resourceBaseName, Assembly.LoadFile( assemblyUrl.LocalPath ), Thread.CurrentThread.CurrentCulture );
		}

		public ResourceStringsManager( string resourceBaseName, Assembly assembly, CultureInfo culture )
		{
			InitializeMembers( resourceBaseName, assembly, culture );
		}

		private void InitializeMembers( string resourceBaseName, Assembly assembly, CultureInfo culture )
		{
			if (assembly == null) throw new ArgumentNullException("assembly");

			mResourceManager = new ResourceManager( resourceBaseName, assembly );
			mCulture = culture;
		}

		public string GetString( string identifier )
		{
			// ResourceManager returns null when the identifier has no entry.
			return mResourceManager.GetString( identifier, mCulture );
		}

		public string GetString( string identifier, params object[] parameters )
		{
			// The same culture picks the resource and formats the arguments, so with de-DE the
			// value 1.5 fills "{0}" as "1,5".
			return string.Format( mCulture, mResourceManager.GetString( identifier, mCulture ), parameters );
		}

		private ResourceManager mResourceManager;

		private CultureInfo mCulture;

		public CultureInfo Culture
		{
			get
			{
				return mCulture;
			}
			// Lookups made after this setter runs use the new culture.
			set
			{
				mCulture = value;
			}
		}
	}
	//  end of class ResourceStringsManager
}
//  end of namespace IXVIVEL.Utilities
