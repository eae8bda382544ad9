/*
 * Declares an empty factory type with only a parameterless internal constructor.
 */
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
	internal class XidMLPackageContentParameterLocationFactory
	{
		internal XidMLPackageContentParameterLocationFactory()
		{
		}
	}
}
