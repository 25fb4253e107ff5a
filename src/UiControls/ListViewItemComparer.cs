using System;
using System.Collections;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// Sorts the items of a ListView by the text of one column, ascending or inverted
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_column = 0;
		private bool m_isInverse = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">index of the column to sort by</param>
		public ListViewItemComparer(int column)
		{
			m_column = column;
		}

		/// <summary>
		/// Index of the column to sort by
		/// </summary>
		public int Column
		{
			get
			{
				return m_column;
			}
			set
			{
				m_column = value;
			}
		}

		/// <summary>
		/// True sorts in descending order
		/// </summary>
		public bool IsInverse
		{
			get
			{
				return m_isInverse;
			}
			set
			{
				m_isInverse = value;
			}
		}

		/// <summary>
		/// Compares the column's text of two ListViewItems
		/// </summary>
		public int Compare(object x, object y)
		{
			// Compares text, not numbers, so "10" sorts before "9". The items must be
			// ListViewItems with more than m_column subitems, or the cast or the index throws.
			int result = String.Compare(((ListViewItem)x).SubItems[m_column].Text, ((ListViewItem)y).SubItems[m_column].Text);
			// Inverting negates the result rather than swapping the arguments.
			return m_isInverse ? -result : result;
		}
	}
}
