/*
 * Reads and writes the DataSourceID element directly under a given endpoint node.
 */
using System;
using System.Globalization;

namespace IXVIVEL.XidML
{
	// ====================================================
	// Properties DARv3 PackageProperties
	// ====================================================

	internal class DARv3PackagePropertiesHelper
	{
		/// <summary>
		/// The element is never created: a missing DataSourceID throws XidMLProcessingException
		/// instead of being appended.
		/// </summary>
		public static void SetDataSourceID(IXidMLNode endpointNode, string value)
		{
			if (endpointNode == null)
			{
				throw new ArgumentNullException("'endpointNode' argument expected");
			}

			// Validate the 'DataSourceID' element
			var n = endpointNode.SelectSingleNode("./DataSourceID");
			if (n != null)
			{
				n.Value = value;
			}
			else
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InvariantCulture, "'DataSourceID' element expected"));
			}
		}

		public static string GetDataSourceID(IXidMLNode endpointNode)
		{
			if (endpointNode == null)
			{
				throw new ArgumentNullException("'endpointNode' argument expected");
			}

			return endpointNode.SelectNodeValue("./DataSourceID");
		}
	}
}
