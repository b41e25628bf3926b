// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Glyph, Combo, DropDown }

	public class EditorButton
	{
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
	}

	public class LookUpColumnInfo
	{
		public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
		/// <summary>
		/// formatType, formatString and alignment are dropped, while DevExpress formats and aligns
		/// the column's values with them.
		/// </summary>
		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
			: this(fieldName, caption) { Width = width; Visible = visible; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; } = true;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTextEdit : ISupportInitialize { public void BeginInit() { } public void EndInit() { } }

	/// <summary>Settings of a LookUpEdit; any change refills the owning combo.</summary>
	public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
	{
		internal Action Changed;
		object source; string nullText, display, key, member; int rows = 7, popup;
		void Set<T>(ref T field, T v) { field = v; Changed?.Invoke(); }
		public DxCollection<EditorButton> Buttons { get; } = new DxCollection<EditorButton>();
		/// <summary>
		/// The columns are only stored, and the list here shows each row's DisplayMember text
		/// alone; the DevExpress popup shows these columns side by side.
		/// </summary>
		public DxCollection<LookUpColumnInfo> Columns { get; } = new DxCollection<LookUpColumnInfo>();
		public string NullText { get => nullText; set => Set(ref nullText, value); }
		public int PopupWidth { get => popup; set => Set(ref popup, value); }
		/// <summary>A BindingSource is read through its DataMember, kept as last set: Mono clears one that a parent still initialising cannot resolve.</summary>
		public object DataSource { get => source; set { Set(ref source, value); if (value is BindingSource b) { b.DataMemberChanged += (o, e) => { if (b.DataMember != "") member = b.DataMember; }; b.ListChanged += (o, e) => Changed?.Invoke(); } } }
		public string DisplayMember { get => display; set => Set(ref display, value); }
		public string ValueMember { get => key; set => Set(ref key, value); }
		public int DropDownRows { get => rows; set => Set(ref rows, value); }

		public object GetDataSourceRowByKeyValue(object keyValue)
		{
			foreach (var r in Rows) if (Same(KeyOf(r), keyValue)) return r;
			return null;
		}

		internal IList List => source is BindingSource b ? ListBindingHelper.GetList(b.DataSource, member ?? b.DataMember) as IList : source is IListSource s ? s.GetList() : source as IList;
		internal IEnumerable<object> Rows { get { var l = List; if (l != null) foreach (var r in l) yield return r; } }
		internal object KeyOf(object row) => string.IsNullOrEmpty(key) ? row : Field(row, key);
		internal static object Field(object row, string name) => TypeDescriptor.GetProperties(row)[name]?.GetValue(row);
		internal static bool Same(object a, object b) => a is DataRowView x && b is DataRowView y ? x.Row == y.Row : Equals(a, b);
	}
}

namespace DevExpress.XtraEditors
{
	public class XtraForm : Form { }

	public class PanelControl : Panel, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
	public class GroupControl : GroupBox, ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
	public class SimpleButton : Button { }

	public class TextEdit : TextBox
	{
		public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
		/// <summary>
		/// The value always reads back as the Text string, so a number, date or null that was set
		/// comes back as text. In DevExpress, EditValue keeps the object that was assigned.
		/// </summary>
		public object EditValue { get => Text; set => Text = Convert.ToString(value); }
	}

	/// <summary>Drop-down list: NullText first (EditValue null), then one entry per data source row.</summary>
	public class LookUpEdit : ComboBox
	{
		object value; bool sync; IBindingList bound;

		public LookUpEdit()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			Properties.Changed = Fill;
			Fill();
		}
		public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
		public event EventHandler EditValueChanged;
		public object EditValue { get => value; set { SetValue(value); Pick(); } }

		void SetValue(object v)
		{
			if (RepositoryItemLookUpEdit.Same(v, value)) return;
			value = v;
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		void Pick()
		{
			int i = value == null ? 0 : -1;
			for (int k = 1; i < 0 && k < Items.Count; k++)
				if (RepositoryItemLookUpEdit.Same(Properties.KeyOf(((Entry)Items[k]).Row), value)) i = k;
			sync = true;
			try { SelectedIndex = Math.Min(i, Items.Count - 1); } finally { sync = false; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!sync && SelectedItem is Entry en) SetValue(en.Row == null ? null : Properties.KeyOf(en.Row));
		}

		void Fill()
		{
			var p = Properties;
			var l = p.List as IBindingList;
			if (bound != null) bound.ListChanged -= OnListChanged;
			if ((bound = l) != null) l.ListChanged += OnListChanged;
			sync = true;
			BeginUpdate();
			Items.Clear();
			Items.Add(new Entry { Text = p.NullText ?? "" });
			foreach (var r in p.Rows)
				Items.Add(new Entry { Row = r, Text = Convert.ToString(string.IsNullOrEmpty(p.DisplayMember) ? r : RepositoryItemLookUpEdit.Field(r, p.DisplayMember)) });
			EndUpdate();
			sync = false;
			MaxDropDownItems = Math.Max(1, Math.Min(100, p.DropDownRows));
			if (p.PopupWidth > 0) DropDownWidth = p.PopupWidth;
			Pick();
		}

		void OnListChanged(object s, ListChangedEventArgs e) => Fill();

		class Entry { public object Row; public string Text; public override string ToString() => Text; }
	}
}
