using System.Collections.Generic;
using System.Linq;

namespace Calterel.Utilities
{
	/// <summary>
	/// One page of items taken from a source.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	public class PagedList<T> : List<T>
	{
		/// <param name="source">The items to page through.</param>
		/// <param name="index">The zero-based number of the page.</param>
		/// <param name="pageSize">The number of items on a page.</param>
		public PagedList(IQueryable<T> source, int index, int pageSize)
		{
			AddRange(source.Skip(index * pageSize).Take(pageSize));
		}
	}
}
