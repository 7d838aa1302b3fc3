// Stand-in for the ObjectListView library (BrightIdeasSoftware): a ListView that shows model objects through its columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
	public delegate object AspectGetterDelegate(object rowObject);

	public delegate string AspectToStringConverterDelegate(object value);

	public class BeforeSortingEventArgs : EventArgs
	{
		public BeforeSortingEventArgs(OLVColumn columnToSort)
		{
			ColumnToSort = columnToSort;
		}

		public OLVColumn ColumnToSort { get; private set; }
		public bool Canceled { get; set; }
	}

	public class OLVColumn : ColumnHeader
	{
		public string AspectName { get; set; }
		public int MinimumWidth { get; set; }
		public AspectGetterDelegate AspectGetter { get; set; }
		public AspectToStringConverterDelegate AspectToStringConverter { get; set; }

		internal object GetValue(object rowObject)
		{
			if (AspectGetter != null)
				return AspectGetter(rowObject);
			if (string.IsNullOrEmpty(AspectName) || rowObject == null)
				return null;
			var property = rowObject.GetType().GetProperty(AspectName);
			return property == null ? null : property.GetValue(rowObject, null);
		}

		internal string GetStringValue(object rowObject)
		{
			object value = GetValue(rowObject);
			if (AspectToStringConverter != null)
				return AspectToStringConverter(value);
			return value == null ? string.Empty : value.ToString();
		}
	}

	public class OLVListItem : ListViewItem
	{
		public OLVListItem(object rowObject)
		{
			RowObject = rowObject;
		}

		public object RowObject { get; private set; }
	}

	public class ObjectListView : ListView, ISupportInitialize
	{
		private readonly List<OLVColumn> _allColumns = new List<OLVColumn>();
		private List<object> _objects = new List<object>();

		public ObjectListView()
		{
			View = View.Details;
			FullRowSelect = true;
		}

		public event EventHandler<BeforeSortingEventArgs> BeforeSorting;

		public List<OLVColumn> AllColumns { get { return _allColumns; } }
		public Color AlternateRowBackColor { get; set; }
		public bool UseAlternatingBackColors { get; set; }
		/// <summary>
		/// The properties from here to UseOverlays are only stored: this stub draws no groups,
		/// empty-list message, highlight colours or overlays, which ObjectListView itself does.
		/// </summary>
		public OLVColumn AlwaysGroupByColumn { get; set; }
		public SortOrder AlwaysGroupBySortOrder { get; set; }
		public string EmptyListMsg { get; set; }
		public Color HighlightBackgroundColor { get; set; }
		public Color HighlightForegroundColor { get; set; }
		public bool UseOverlays { get; set; }
		public OLVColumn LastSortColumn { get; set; }
		public SortOrder LastSortOrder { get; set; }

		public object SelectedObject
		{
			get { return SelectedIndices.Count == 0 ? null : GetItem(SelectedIndices[0]).RowObject; }
		}

		public int SelectedIndex
		{
			get { return SelectedIndices.Count == 0 ? -1 : SelectedIndices[0]; }
		}

		public OLVListItem GetItem(int index)
		{
			return (OLVListItem)Items[index];
		}

		public void SetObjects(IEnumerable collection)
		{
			_objects = collection == null ? new List<object>() : collection.Cast<object>().ToList();
			BuildList();
		}

		public void RebuildColumns()
		{
			// Only rebuilds the rows from the current Columns; unlike ObjectListView, whose
			// RebuildColumns rebuilds the shown columns from AllColumns, this stub never reads
			// AllColumns.
			BuildList();
		}

		public void Sort(OLVColumn columnToSort)
		{
			Sort(columnToSort, LastSortOrder == SortOrder.None ? SortOrder.Ascending : LastSortOrder);
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			var column = Columns[e.Column] as OLVColumn;
			if (column != null)
				Sort(column, column == LastSortColumn && LastSortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
		}

		private void Sort(OLVColumn column, SortOrder order)
		{
			var args = new BeforeSortingEventArgs(column);
			if (BeforeSorting != null)
				BeforeSorting(this, args);
			if (args.Canceled)
				return;
			LastSortColumn = column;
			LastSortOrder = order;
			BuildList();
		}

		private static int Compare(object x, object y)
		{
			if (x == null || y == null)
				return (x == null ? 0 : 1) - (y == null ? 0 : 1);
			if (x.GetType() == y.GetType() && x is IComparable)
				return ((IComparable)x).CompareTo(y);
			return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
		}

		private void BuildList()
		{
			object selected = SelectedObject;
			IEnumerable<object> rows = _objects;
			OLVColumn sortColumn = LastSortColumn;
			if (sortColumn != null && LastSortOrder != SortOrder.None)
			{
				var comparer = Comparer<object>.Create(Compare);
				rows = LastSortOrder == SortOrder.Descending
					? rows.OrderByDescending(sortColumn.GetValue, comparer)
					: rows.OrderBy(sortColumn.GetValue, comparer);
			}

			BeginUpdate();
			Items.Clear();
			foreach (object row in rows)
			{
				var item = new OLVListItem(row);
				for (int i = 0; i < Columns.Count; i++)
				{
					var column = Columns[i] as OLVColumn;
					string text = column == null ? string.Empty : column.GetStringValue(row);
					if (i == 0)
						item.Text = text;
					else
						item.SubItems.Add(text);
				}
				if (UseAlternatingBackColors && Items.Count % 2 == 1)
					item.BackColor = AlternateRowBackColor.IsEmpty ? Color.Lavender : AlternateRowBackColor;
				Items.Add(item);
				if (selected != null && row == selected)
					item.Selected = true;
			}
			EndUpdate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
