using System;
using System.Collections.Generic;

namespace CollectionExtensions
{
	public static class ListExtensions
	{
		/// <summary>
		/// Index of the element whose key is nearest to the value, found by binary search in a list
		/// kept in ascending key order. On a tie the earlier element wins; an empty list gives -1.
		/// </summary>
		public static int IndexOfNearestElement<T>(this IList<T> list, double value, Func<T, double> key)
		{
			if (list.Count == 0)
			{
				return -1;
			}

			// Finds the first element whose key is not below the value, or the last element.
			int low = 0, high = list.Count - 1;
			while (low < high)
			{
				var middle = (low + high) / 2;
				if (key(list[middle]) < value)
				{
					low = middle + 1;
				}
				else
				{
					high = middle;
				}
			}

			// The element before it may be as near or nearer.
			if (low > 0 && value - key(list[low - 1]) <= key(list[low]) - value)
			{
				return low - 1;
			}

			return low;
		}
	}
}
