using System.Collections.Generic;

namespace BlazorTree
{
	public class TreeSelection<T>
	{
		readonly List<T> selected = new List<T>();

		// Toggles the item; an exclusive selection leaves it the only one selected, and drops it only if it already was.
		public void Select(T item, bool exclusive)
		{
			if (selected.Remove(item) && (!exclusive || selected.Count == 0))
			{
				return;
			}
			if (exclusive)
			{
				selected.Clear();
			}
			selected.Add(item);
		}

		/// <summary>
		/// Returns the live list, not a copy, so a Select during enumeration throws.
		/// </summary>
		public IEnumerable<T> GetSelected() => selected;
	}
}
