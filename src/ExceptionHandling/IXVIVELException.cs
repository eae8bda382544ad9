using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using IXVIVEL.Diagnostics;
using IXVIVEL.ExceptionHandling.Properties;

namespace IXVIVEL.ExceptionHandling
{
	#region IXVIVELException Class
	/// <summary>
	/// A base exception for internal exceptions. This exception should be used
	/// as the base type for any exceptions added to and thrown within this
	/// module.
	/// </summary>
	[Serializable()]
	public class IXVIVELException : ApplicationException
	{
		/// <summary>
		/// The application environment data that is gathered by the ExceptionHandler
		/// framework
		/// </summary>
		private IEnvironmentSnapshot environmentSnapshot;

		/// <summary>
		/// Zero is treated as no error number and displayed as not applicable.
		/// </summary>
		private int mErrorNumber;

		/// <summary>
		/// Dafault constructor for IXVIVEL exception. Sets environment snapshot
		/// </summary>
		public IXVIVELException()
			: base(Resources.IXVIVELException)
		{
			// The snapshot is taken when this exception is constructed, so a wrapper made in a
			// handler records the handler's thread and time, not those of the original throw.
			environmentSnapshot = new EnvironmentSnapshot();
		}

		/// <summary>
		/// Contructor for IXVIVEL exception. Initializes exception with message
		/// and environment snapshot by default. 
		/// </summary>
		/// <param name="message"></param>
		public IXVIVELException(string message)
			: base(message)
		{
			environmentSnapshot = new EnvironmentSnapshot();
		}

		public IXVIVELException(String message, Exception inner)
			: base(message, inner)
		{
			environmentSnapshot = new EnvironmentSnapshot();
		}

		/// <summary>
		/// Constructor for the IXVIVEL exception that will deserialize a
		/// serialized instance of the IXVIVEL exception.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected IXVIVELException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The keys must match those written in GetObjectData, spelling included; a missing
			// ErrorNumber entry makes GetInt32 throw.
			environmentSnapshot = (EnvironmentSnapshot)info.GetValue("EnviromentSnapshot", typeof(EnvironmentSnapshot));
			mErrorNumber = info.GetInt32("ErrorNumber");
		}



		/// <summary>
		/// Exists to support Serializable. If the class has private fields add
		/// the following to the Serializable class and to the GetObjectData method
		/// of that class: 
		/// 
		/// info.AddValue("EnviromentSnapshot", this.environmentSnapshot, typeof(EnvironmentSnapshot));
		/// 
		/// This ensures that the added fields to the class are serialized. 
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Written under the same keys the deserializing constructor reads; renaming either
			// side breaks round-tripping of serialized instances.
			info.AddValue("EnviromentSnapshot", environmentSnapshot, typeof(EnvironmentSnapshot));
			info.AddValue("ErrorNumber", this.ErrorNumber);
		}

		/// <summary>
		/// Read Only environment snapshot
		/// </summary>
		public IEnvironmentSnapshot EnvironmentSnapshot
		{
			get
			{
				return environmentSnapshot;
			}
		}

		/// <summary>
		/// Property to get the currect Error number of the exception
		/// </summary>
		public int ErrorNumber
		{
			get { return this.mErrorNumber; }
			set { this.mErrorNumber = value; }
		}



	}
	#endregion

}
