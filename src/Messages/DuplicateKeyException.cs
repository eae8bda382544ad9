namespace IXVIVEL.Messages
{
	using System;
	using System.Globalization;
	using System.Text;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	using IXVIVEL.ExceptionHandling;

	/// <summary>
	/// The exception that is thrown when duplicate keys are detected in different MessageStores
	/// </summary>
	[Serializable]
	public class DuplicateKeyException : IXVIVELException, ISerializable
	{
		/// <summary>
		/// The name of the <see cref="CultureInfo.InvariantCulture"/>.
		/// </summary>
		private const string InvariantCultureName = "iv";

		/// <summary>
		/// The key whose value is duplicate in two or more Culture Specific MessageStores.
		/// </summary>
		private string m_sKey;

		/// <summary>
		/// The name of the MessageStore that caused the DuplicateKeyException
		/// </summary>
		private string m_sFirstBaseName;

		/// <summary>
		/// The name of the second MessageStore that contains the duplicate key
		/// </summary>
		private string m_sSecondBaseName;

		/// <summary>
		/// Culture of the exception.
		/// </summary>
		private CultureInfo m_Culture;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The key that is duplicated.</param>
		/// <param name="firstBaseName">First MessageStore</param>
		/// <param name="secondBaseName">Second MessageStore</param>
		/// <param name="culture">Culture of this exception.</param>
		public DuplicateKeyException(string key,
			string firstBaseName,
			string secondBaseName,
			CultureInfo culture) : this(null, key, firstBaseName, secondBaseName, culture)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The key that is duplicated.</param>
		/// <param name="message">The message for the exception.</param>
		/// <param name="firstBaseName">First MessageStore</param>
		/// <param name="secondBaseName">Second MessageStore</param>
		/// <param name="culture">Culture of this exception.</param>
		public DuplicateKeyException(string message,
			string key,
			string firstBaseName,
			string secondBaseName,
			CultureInfo culture)
			: this(message, key, firstBaseName, secondBaseName, culture, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The key that is duplicated.</param>
		/// <param name="message">The message for the exception.</param>
		/// <param name="firstBaseName">First MessageStore</param>
		/// <param name="secondBaseName">Second MessageStore</param>
		/// <param name="culture">Culture of this exception.</param>
		/// <param name="innerException">The innerException.If not null, the current exception is raised in a catch block that handles the inner exception</param>
		public DuplicateKeyException(string message,
			string key,
			string firstBaseName,
			string secondBaseName,
			CultureInfo culture,
			Exception innerException)
			: base(message ?? string.Empty, innerException)
		{
			// Empty strings are rejected as well as nulls, so every name used later in Message and
			// GetObjectData is non-empty.
			Validator.Validate(key, false, "key");
			Validator.Validate(firstBaseName, false, "firstBaseName");
			Validator.Validate(secondBaseName, false, "secondBaseName");
			Validator.Validate(culture, "culture");
			m_sKey = key;
			m_sFirstBaseName = firstBaseName;
			m_sSecondBaseName = secondBaseName;
			m_Culture = culture;
		}

		/// <summary>
		/// Creates the exception from serialized data.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">Information related to the context.</param>
		protected DuplicateKeyException(SerializationInfo info, StreamingContext context): 
			base(info, context)
		{
			// The checks come before any use of info, so null data raises ArgumentNullException
			// rather than a NullReferenceException.
			Validator.Validate(info, "info");
			Validator.Validate(context, "context");
			//default value is the invariant culture
			this.m_Culture = CultureInfo.InvariantCulture;
			m_sKey = info.GetString("key");
			m_sFirstBaseName = info.GetString("firstBaseName");
			m_sSecondBaseName = info.GetString("secondBaseName");

			// Overwrites the invariant-culture default set above. The value stored under "culture"
			// by GetObjectData replaces it, so the default only lasts until this line runs.
			this.m_Culture = (CultureInfo) info.GetValue("culture", m_Culture.GetType());
		}

		/// <summary>
		/// This property gets the culture of this exception.
		/// </summary>
		public CultureInfo Culture
		{
			get
			{
				// A read-only wrapper is returned so callers cannot alter the culture this
				// exception holds.
				return (CultureInfo.ReadOnly(m_Culture));
			}
		}

		/// <summary>
		/// This property get the name of the message store that
		/// contains the duplicate key
		/// </summary>
		public string FirstBaseName
		{
			get
			{
				return m_sFirstBaseName;
			}
		}

		/// <summary>
		/// This property get the key that is contained in 
		/// two or more message stores
		/// </summary>
		public string Key
		{
			get
			{
				return m_sKey;
			}
		}

		/// <summary>
		/// This property should build the message.
		/// </summary>
		public override string Message
		{
			get
			{
				string locale;
				// The invariant culture's Name is an empty string, so a short fixed code is put in
				// its place to keep the locale slot of the formatted text from being blank.
				if (m_Culture.Equals(CultureInfo.InvariantCulture))
				{
					locale = InvariantCultureName;
				}
				else
				{
					locale = m_Culture.Name;
				}
				// The details are always formatted with the invariant culture, whatever m_Culture
				// is, so the numbers and dates that go into the text do not change with the
				// thread's culture.
				string duplicateKeyDetails =
					string.Format(CultureInfo.InvariantCulture, Properties.Resources.DuplicateKey,
					m_sKey, m_sFirstBaseName, m_sSecondBaseName, locale);
				// A null or empty caller message yields the key details alone. Otherwise the
				// caller's text comes first and the details follow on a new line.
				if (string.IsNullOrEmpty(base.Message))
				{
					return duplicateKeyDetails;
				}
				else
				{
					return (base.Message + Environment.NewLine + duplicateKeyDetails);
				}
			}
		}

		/// <summary>
		///  This property get the name of the message store that
		///  contains the duplicate key
		/// </summary>
		public string SecondBaseName
		{
			get
			{
				return m_sSecondBaseName;
			}
		}


		/// <summary>
		/// This implements the ISerializable Interface.
		/// It reads the base class object as well as its own
		/// serializable information.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">Information related to the context.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Validator.Validate(info, "info");
			Validator.Validate(context, "context");
			// Base data is written first so the base exception's fields are stored before this
			// type's own four values.
			base.GetObjectData(info, context);
			// The key names used here must match the ones read by the serialization constructor,
			// or deserialization fails.
			info.AddValue("key", m_sKey, m_sKey.GetType());
			info.AddValue("firstBaseName", m_sFirstBaseName, m_sFirstBaseName.GetType());
			info.AddValue("secondBaseName", m_sSecondBaseName, m_sSecondBaseName.GetType());
			info.AddValue("culture", m_Culture, m_Culture.GetType());
		}

	}
}
