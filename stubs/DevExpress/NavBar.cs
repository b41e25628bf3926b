// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar.ViewInfo
{
	public class SkinNavigationPaneViewInfoRegistrator { }
}


namespace DevExpress.XtraNavBar
{
	public enum NavBarDragDrop { None, Default }
	public enum NavBarImage { Default, Large, Small }
	public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText }

	public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

	public class NavBarLinkEventArgs : EventArgs
	{
		public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
		public NavBarItemLink Link { get; }
	}

	public class NavPaneOptions
	{
		public int ExpandedWidth { get; set; }
		public bool ShowOverflowPanel { get; set; } = true;
		public bool ShowSplitter { get; set; } = true;
	}

	public class NavBarItemLink
	{
		public NavBarItemLink(NavBarItem item) { Item = item; item?.Links.Add(this); }
		public NavBarItem Item { get; }
	}

	public class NavBarItem : Component
	{
		internal readonly List<NavBarItemLink> Links = new List<NavBarItemLink>();
		public string Caption { get; set; }
		public Image LargeImage { get; set; }
		public int LargeImageIndex { get; set; } = -1;
		public string Name { get; set; }
		public event NavBarLinkEventHandler LinkClicked;
		public void PerformClick() => Raise(Links.FirstOrDefault() ?? new NavBarItemLink(this));
		internal void Raise(NavBarItemLink link) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
	}

	public class NavBarGroup : Component
	{
		internal NavBarControl Owner;
		public NavBarGroup() { ItemLinks.Changed = () => Owner?.Rebuild(); }
		public string Caption { get; set; }
		public bool Expanded { get; set; }
		public NavBarImage GroupCaptionUseImage { get; set; }
		public NavBarGroupStyle GroupStyle { get; set; }
		public DxCollection<NavBarItemLink> ItemLinks { get; } = new DxCollection<NavBarItemLink>();
		public string Name { get; set; }
	}

	/// <summary>For each group a caption label, then one flat button per item link.</summary>
	public class NavBarControl : Panel, ISupportInitialize
	{
		bool init;
		public NavBarControl()
		{
			AutoScroll = true;
			Groups.Added = g => g.Owner = this;
			Groups.Changed = Rebuild;
		}
		public NavBarGroup ActiveGroup { get; set; }
		public string ContentButtonHint { get; set; }
		public NavBarDragDrop DragDropFlags { get; set; }
		public DxCollection<NavBarGroup> Groups { get; } = new DxCollection<NavBarGroup>();
		public DxCollection<NavBarItem> Items { get; } = new DxCollection<NavBarItem>();
		public object LargeImages { get; set; }
		public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
		/// <summary>
		/// View is only stored and never read here; in DevExpress the assigned view decides how the
		/// bar is painted.
		/// </summary>
		public object View { get; set; }
		public void BeginInit() => init = true;
		public void EndInit() { init = false; Rebuild(); }

		internal void Rebuild()
		{
			if (init) return;
			SuspendLayout();
			foreach (var c in Controls.Cast<Control>().ToList()) c.Dispose();
			int y = 2;
			// Every group is laid out with all its links whatever Expanded, ActiveGroup or
			// GroupStyle say, and changing them redraws nothing; DevExpress shows a collapsed
			// group's caption without its links.
			foreach (var g in Groups)
			{
				Put(new Label { Text = g.Caption, Font = new Font(Font, FontStyle.Bold), Height = 22, TextAlign = ContentAlignment.MiddleLeft }, ref y);
				foreach (var l in g.ItemLinks.Where(x => x.Item != null))
				{
					var it = l.Item;
					var b = new Button { Text = it.Caption, FlatStyle = FlatStyle.Flat, Tag = l, Height = 28 };
					var img = it.LargeImage ?? (LargeImages is ImageCollection ic && it.LargeImageIndex >= 0 && it.LargeImageIndex < ic.Images.Count ? ic.Images[it.LargeImageIndex] : null);
					if (img != null) { b.Image = img; b.TextImageRelation = TextImageRelation.ImageBeforeText; b.Height = Math.Max(28, img.Height + 8); }
					b.Click += (s, e) => it.Raise(l);
					Put(b, ref y);
				}
			}
			ResumeLayout();
		}

		void Put(Control c, ref int y)
		{
			c.SetBounds(2, y, Math.Max(20, ClientSize.Width - 4), c.Height);
			c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(c);
			y += c.Height + 2;
		}
	}
}
