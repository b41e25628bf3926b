// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>Hosts a read-only, full-row-select DataGridView laid out by the main view's columns.</summary>
	public class GridControl : Control, ISupportInitialize
	{
		BaseView main;
		internal readonly DataGridView Grid = new DataGridView
		{
			Dock = DockStyle.Fill, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true,
			RowHeadersVisible = false, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false
		};
		public GridControl()
		{
			Controls.Add(Grid);
			ViewCollection.Added = v => v.GridControl = this;
		}
		public object DataSource { get => Grid.DataSource; set => Grid.DataSource = value; }
		public BaseView MainView { get => main; set { main = value; if (value != null && value.GridControl != this) value.GridControl = this; main?.Relayout(); } }
		public DxCollection<BaseView> ViewCollection { get; } = new DxCollection<BaseView>();
		public void BeginInit() { }
		public void EndInit() => main?.Relayout();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract class BaseView : Component
	{
		GridControl grid;
		public GridControl GridControl { get => grid; set { grid = value; if (value != null && value.MainView == null) value.MainView = this; Relayout(); } }
		public string Name { get; set; }
		internal virtual void Relayout() { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	/// <summary>
	/// MultiSelect, Editable and ShowGroupPanel are only stored, and the grid stays read-only with
	/// multi-row selection whatever they hold. In DevExpress, MultiSelect defaults to false, which
	/// allows one selected row, and Editable true lets cells be edited.
	/// </summary>
	public class GridOptionsSelection { public bool MultiSelect { get; set; } }
	public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
	public class GridOptionsView { public bool ShowGroupPanel { get; set; } = true; }

	public class GridView : BaseView, ISupportInitialize
	{
		bool init;
		public GridView() { Columns = new GridColumnCollection(this); }
		public GridColumnCollection Columns { get; }
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public void BeginInit() => init = true;
		public void EndInit() { init = false; Relayout(); }

		DataGridView G => GridControl?.Grid;
		public int RowCount => G?.Rows.Count ?? 0;
		public int SelectedRowsCount => G?.SelectedRows.Count ?? 0;
		public int[] GetSelectedRows() => G?.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray() ?? new int[0];
		public DataRow GetDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount ? (G.Rows[rowHandle].DataBoundItem as DataRowView)?.Row : null;
		public void SelectAll() => G?.SelectAll();
		public void ClearSelection() => G?.ClearSelection();

		internal override void Relayout()
		{
			if (init || G == null || GridControl.MainView != this) return;
			var selected = new System.Collections.Generic.HashSet<int>(GetSelectedRows());
			G.Columns.Clear();
			foreach (var c in Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex))
				G.Columns.Add(new DataGridViewTextBoxColumn { Name = c.FieldName, DataPropertyName = c.FieldName, HeaderText = string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption });
			foreach (DataGridViewRow r in G.Rows) r.Selected = selected.Contains(r.Index);
		}

		/// <summary>Header line, then one line per row of the shown columns as displayed; ';'-separated, UTF-8.</summary>
		public void ExportToCsv(string filePath)
		{
			var cols = G.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
			var lines = new[] { cols.Select(c => c.HeaderText) }.Concat(G.Rows.Cast<DataGridViewRow>().Select(r => cols.Select(c => Convert.ToString(r.Cells[c.Index].FormattedValue))));
			File.WriteAllText(filePath, string.Concat(lines.Select(l => string.Join(";", l.Select(Csv)) + "\r\n")), new UTF8Encoding(true));
		}
		static string Csv(string s) => s.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";

		/// <summary>
		/// Only each column's FieldName, Visible and VisibleIndex are written; DevExpress also
		/// saves column widths, sorting and other view settings.
		/// </summary>
		public void SaveLayoutToXml(string filePath) => new XElement("GridLayout", Columns.Select(c => new XElement("Column",
			new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex)))).Save(filePath);

		public void RestoreLayoutFromXml(string filePath)
		{
			init = true;
			try
			{
				foreach (var e in XElement.Load(filePath).Elements("Column"))
				{
					var c = Columns[(string)e.Attribute("FieldName")];
					if (c != null) c.VisibleIndex = (bool)e.Attribute("Visible") ? (int)e.Attribute("VisibleIndex") : -1;
				}
			}
			finally { init = false; }
			Relayout();
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	/// <summary>
	/// This adds nothing to GridView here, so no bands are shown, unlike DevExpress, which groups
	/// columns under band headers.
	/// </summary>
	public class BandedGridView : GridView { }
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn { public bool ReadOnly { get; set; } }

	public class GridColumnCollection : DxCollection<GridColumn>
	{
		internal GridColumnCollection(GridView view) { Added = c => c.View = view; Changed = view.Relayout; }
		public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
	}

	/// <summary>Hidden means VisibleIndex -1; shown without an index goes last.</summary>
	public class GridColumn : Component
	{
		string caption, field; bool visible; int index = -1;
		public string Caption { get => caption; set { caption = value; View?.Relayout(); } }
		public string FieldName { get => field; set { field = value; View?.Relayout(); } }
		public string Name { get; set; }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public GridView View { get; internal set; }
		public bool Visible
		{
			get => visible;
			set
			{
				if (!value) index = -1;
				else if (index < 0) index = (View?.Columns.Where(c => c.visible && c != this).Select(c => c.index).DefaultIfEmpty(-1).Max() ?? -1) + 1;
				visible = value;
				View?.Relayout();
			}
		}
		public int VisibleIndex { get => index; set { index = Math.Max(-1, value); visible = index >= 0; View?.Relayout(); } }
	}
}
