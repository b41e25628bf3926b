// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
	[Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
	public enum BarLinkUserDefines { None, PaintStyle, KeyTip }
	public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph }
	public enum BarItemLinkAlignment { Default, Left, Right }
	public enum BarStaticItemSize { None, Content, Spring }
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; }
		public BarItemLink Link { get; }
	}

	public class BarCollection : DxCollection<Bar>
	{
		public Bar this[string barName] => this.FirstOrDefault(b => b.BarName == barName);
	}

	/// <summary>Turns each Bar into a ToolStrip placed in the BarDockControl of its side.</summary>
	public class BarManager : Component, ISupportInitialize
	{
		bool init, built; Control form; Bar menu, status;
		public BarManager()
		{
			Bars.Added = b => b.Manager = this;
			Items.Added = i => i.Manager = this;
			Bars.Changed = DockControls.Changed = Build;
		}
		public BarManager(IContainer container) : this() { container?.Add(this); }
		public BarCollection Bars { get; } = new BarCollection();
		public DxCollection<BarDockControl> DockControls { get; } = new DxCollection<BarDockControl>();
		public DxCollection<BarItem> Items { get; } = new DxCollection<BarItem>();
		public Control Form { get => form; set { form = value; Build(); } }
		/// <summary>
		/// Item images are taken only from an ImageCollection here, whereas DevExpress also accepts
		/// an ImageList.
		/// </summary>
		public object Images { get; set; }
		public Bar MainMenu { get => menu; set { menu = value; Build(); } }
		public Bar StatusBar { get => status; set { status = value; Build(); } }
		public int MaxItemId { get; set; }
		public void ForceInitialize() { if (!built) Build(); }
		public void BeginInit() => init = true;
		public void EndInit() { init = false; Build(); }

		void Build()
		{
			if (init) return;
			built = true;
			foreach (var b in Bars) b.Build();
			Arrange();
		}

		internal void Arrange()
		{
			if (!built) return;
			foreach (var dc in DockControls)
			{
				BarDockStyle side;
				Enum.TryParse(dc.Dock.ToString(), out side);
				var bars = Bars.Where(b => side != BarDockStyle.None && b.DockStyle == side).OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
				if (side == BarDockStyle.Bottom) bars.Reverse();
				dc.SuspendLayout();
				dc.Controls.Clear();
				foreach (var b in bars) dc.Controls.Add(b.Strip);
				dc.ResumeLayout(true);
			}
		}
	}

	/// <summary>Stacks the strips of one side and takes their total height.</summary>
	public class BarDockControl : Control
	{
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int y = 0;
			foreach (Control c in Controls)
				if (!(c.Tag is Bar b) || b.Visible)
				{
					c.SetBounds(0, y, Width, c.GetPreferredSize(new Size(Width, 0)).Height);
					y += c.Height;
				}
			if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Height != y) Height = y;
		}
	}

	/// <summary>
	/// These options are only stored and nothing here reads them, so the strip is laid out the same
	/// whatever they hold. In DevExpress, UseWholeRow stretches a bar across its dock row and
	/// MultiLine wraps its links onto more lines.
	/// </summary>
	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; } = true;
		public bool DrawDragBorder { get; set; } = true;
		public bool UseWholeRow { get; set; }
		public bool MultiLine { get; set; }
		public bool AllowRename { get; set; }
	}

	public class Bar
	{
		readonly List<Bar> merged = new List<Bar>();
		readonly List<ToolStripItem> mergedViews = new List<ToolStripItem>();
		bool visible = true; BarDockStyle dock; int row, col;
		internal ToolStrip Strip;
		public Bar() { LinksPersistInfo.Changed = Refill; }
		public string BarName { get; set; }
		public int DockCol { get => col; set { col = value; Manager?.Arrange(); } }
		public int DockRow { get => row; set { row = value; Manager?.Arrange(); } }
		public BarDockStyle DockStyle { get => dock; set { dock = value; Manager?.Arrange(); } }
		/// <summary>
		/// This is only stored, since the strips here cannot be dragged or docked by the user; in
		/// DevExpress it limits where the user may dock the bar.
		/// </summary>
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		public DxCollection<LinkPersistInfo> LinksPersistInfo { get; } = new DxCollection<LinkPersistInfo>();
		public ReadOnlyCollection<BarItemLink> ItemLinks => Own.Concat(merged.SelectMany(b => b.Own)).ToList().AsReadOnly();
		public BarOptions OptionsBar { get; } = new BarOptions();
		public string Text { get; set; }
		public BarManager Manager { get; internal set; }
		public bool Visible
		{
			get => visible;
			set { visible = value; if (Strip != null) { Strip.Visible = value; Strip.Parent?.PerformLayout(); } }
		}
		IEnumerable<BarItemLink> Own => LinksPersistInfo.Select(p => p.Link);

		/// <summary>Shows the other bar's links, as items of their own, at the end of this bar.</summary>
		public void Merge(Bar bar)
		{
			if (bar == null || bar == this || merged.Contains(bar)) return;
			merged.Add(bar);
			if (Strip != null) BarItem.AddViews(Strip.Items, bar.Own, Strip, mergedViews);
		}

		public void UnMerge()
		{
			merged.Clear();
			foreach (var v in mergedViews) { BarItem.Detach(v); Strip?.Items.Remove(v); }
			mergedViews.Clear();
		}

		internal void Build()
		{
			if (Strip != null) { BarItem.Clear(Strip.Items); Strip.Dispose(); }
			Strip = Manager?.MainMenu == this ? new MenuStrip() : Manager?.StatusBar == this ? new StatusStrip { SizingGrip = false }
				: new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
			Strip.Dock = System.Windows.Forms.DockStyle.None; Strip.AutoSize = false; Strip.Tag = this; Strip.Text = Text; Strip.Visible = visible;
			Refill();
		}

		void Refill()
		{
			if (Strip == null) return;
			BarItem.Clear(Strip.Items);
			mergedViews.Clear();
			BarItem.AddViews(Strip.Items, Own, Strip, null);
			foreach (var b in merged) BarItem.AddViews(Strip.Items, b.Own, Strip, mergedViews);
		}
	}

	public class BarItemLink
	{
		public BarItemLink(BarItem item) { Item = item; }
		public BarItem Item { get; }
		public string Caption => Item?.Caption;
		public bool BeginGroup { get; set; }
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Link = new BarItemLink(item) { BeginGroup = beginGroup }; }
		/// <summary>
		/// userDefine and paintStyle are ignored, unlike DevExpress, where a PaintStyle user define
		/// gives the link that paint style in place of the item's.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { }
		/// <summary>
		/// Only item and beginGroup are used here, so the caption, visibility, width, glyph and key
		/// tips passed in are dropped. DevExpress applies to the link those of them that userDefine
		/// selects.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed,
			int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip) : this(item, beginGroup) { }
		public BarItem Item => Link.Item;
		internal BarItemLink Link { get; }
	}

	/// <summary>Each ToolStripItem shown for the item follows its properties and raises its ItemClick.</summary>
	public abstract class BarItem : Component
	{
		internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
		string caption, hint; bool enabled = true, visible = true; int image = -1; BarItemLinkAlignment align;
		protected void Set<T>(ref T field, T value) { field = value; foreach (var v in Views.ToArray()) Apply(v); }
		public string Caption { get => caption; set => Set(ref caption, value); }
		public string Hint { get => hint; set => Set(ref hint, value); }
		public bool Enabled { get => enabled; set => Set(ref enabled, value); }
		public bool Visible { get => visible; set => Set(ref visible, value); }
		public int ImageIndex { get => image; set => Set(ref image, value); }
		public BarItemLinkAlignment Alignment { get => align; set => Set(ref align, value); }
		public int Id { get; set; }
		public string Name { get; set; }
		public BarManager Manager { get; internal set; }
		public event ItemClickEventHandler ItemClick;
		public void PerformClick() => OnClick(new BarItemLink(this));
		internal virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
		internal abstract ToolStripItem Make(bool menu, ToolStrip owner);

		internal virtual void Apply(ToolStripItem v)
		{
			v.Text = caption; v.ToolTipText = hint; v.Enabled = enabled; v.Visible = visible;
			v.Alignment = align == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
			if (Manager?.Images is ImageCollection ic && image >= 0 && image < ic.Images.Count) v.Image = ic.Images[image];
		}

		/// <summary>One ToolStripItem per link, a separator before a link that begins a group.</summary>
		internal static void AddViews(ToolStripItemCollection items, IEnumerable<BarItemLink> links, ToolStrip owner, List<ToolStripItem> track)
		{
			foreach (var l in links.Where(x => x.Item != null).ToList())
			{
				var it = l.Item;
				var v = it.Make(owner == null || owner is MenuStrip, owner);
				v.Tag = l;
				v.Click += (s, e) => it.OnClick(l);
				it.Views.Add(v);
				it.Apply(v);
				if (l.BeginGroup && items.Count > 0) Put(items, new ToolStripSeparator { Alignment = v.Alignment }, track);
				Put(items, v, track);
			}
		}
		static void Put(ToolStripItemCollection items, ToolStripItem v, List<ToolStripItem> track) { items.Add(v); track?.Add(v); }

		internal static void Detach(ToolStripItem v)
		{
			if (v.Tag is BarItemLink l) l.Item.Views.Remove(v);
			if (v is ToolStripDropDownItem d) foreach (ToolStripItem c in d.DropDownItems) Detach(c);
		}

		internal static void Clear(ToolStripItemCollection items)
		{
			foreach (ToolStripItem v in items) Detach(v);
			items.Clear();
		}
	}

	public class BarButtonItem : BarItem
	{
		public BarButtonItem() { }
		public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
		internal override ToolStripItem Make(bool menu, ToolStrip owner) => menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
	}

	public class BarCheckItem : BarButtonItem
	{
		bool check;
		public bool Checked { get => check; set => Set(ref check, value); }
		internal override void OnClick(BarItemLink link) { Checked = !check; base.OnClick(link); }
		internal override void Apply(ToolStripItem v)
		{
			base.Apply(v);
			if (v is ToolStripButton b) b.Checked = check;
			if (v is ToolStripMenuItem m) m.Checked = check;
		}
	}

	public class BarStaticItem : BarItem
	{
		BarStaticItemSize size = BarStaticItemSize.Content; StringAlignment align; int width;
		public BarStaticItemSize AutoSize { get => size; set => Set(ref size, value); }
		public StringAlignment TextAlignment { get => align; set => Set(ref align, value); }
		public int Width { get => width; set => Set(ref width, value); }
		internal override ToolStripItem Make(bool menu, ToolStrip owner) => owner is StatusStrip ? new ToolStripStatusLabel() : new ToolStripLabel();
		internal override void Apply(ToolStripItem v)
		{
			base.Apply(v);
			v.TextAlign = align == StringAlignment.Center ? ContentAlignment.MiddleCenter : align == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
			if (v is ToolStripStatusLabel s) s.Spring = size == BarStaticItemSize.Spring;
			v.AutoSize = size != BarStaticItemSize.None || width <= 0;
			if (!v.AutoSize) v.Width = width;
		}
	}

	/// <summary>A drop-down listing its links, rebuilt when they change.</summary>
	public class BarSubItem : BarItem
	{
		public BarSubItem()
		{
			LinksPersistInfo.Added = p => ItemLinks.Add(p.Link);
			ItemLinks.Changed = () => { foreach (var d in Views.OfType<ToolStripDropDownItem>()) Fill(d); };
		}
		public DxCollection<LinkPersistInfo> LinksPersistInfo { get; } = new DxCollection<LinkPersistInfo>();
		public DxCollection<BarItemLink> ItemLinks { get; } = new DxCollection<BarItemLink>();
		public BarItemLink AddItem(BarItem item) { var l = new BarItemLink(item); ItemLinks.Add(l); return l; }
		void Fill(ToolStripDropDownItem d) { Clear(d.DropDownItems); AddViews(d.DropDownItems, ItemLinks, null, null); }
		internal override ToolStripItem Make(bool menu, ToolStrip owner)
		{
			var d = menu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton(); Fill(d); return d;
		}
	}
}
