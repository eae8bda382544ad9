using System.Collections;
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Defines a collection of fill values
	/// </summary>
	internal class FillValueCollection : IFillValueCollection
	{
		#region Private collections

		private readonly IList<IFillValue> mItems = new List<IFillValue>();
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		internal FillValueCollection()
		{
		}

		#region IEnumerable<IFillValue> Members

		public IEnumerator<IFillValue> GetEnumerator()
		{
			return mItems.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Used to get an enumerator over the whole collection
		/// </summary>
		/// <returns></returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region IFillValueCollection Members

		public int Count
		{
			get { return mItems.Count; }
		}
		#endregion

		#region FillValueInternalCollection

		/// <summary>
		/// Adds an item into the collection
		/// </summary>
		/// <param name="item"></param>
		internal void Add(IFillValue item)
		{
			// Null items are refused, so enumerators never yield null.
			if (item == null)
			{
				throw new System.ArgumentNullException("item");
			}

			mItems.Add(item);
		}
		#endregion

	}
}
