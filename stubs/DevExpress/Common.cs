// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;

namespace DevExpress.Utils
{
	public enum FormatType { None, Numeric, DateTime }
	public enum HorzAlignment { Default, Near, Center, Far }

	/// <summary>Collection with AddRange and change hooks, used by the stand-in controls.</summary>
	public class DxCollection<T> : Collection<T>
	{
		internal Action<T> Added;
		internal Action Changed;
		bool bulk;
		public void AddRange(params T[] items)
		{
			bulk = true;
			try { foreach (var i in items) Add(i); } finally { bulk = false; }
			Changed?.Invoke();
		}
		void Fire() { if (!bulk) Changed?.Invoke(); }
		protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Added?.Invoke(item); Fire(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Fire(); }
		protected override void ClearItems() { base.ClearItems(); Fire(); }
	}

	public class ImageCollectionImages : Collection<Image>
	{
		readonly Dictionary<int, string> keys = new Dictionary<int, string>();
		public void SetKeyName(int index, string name)
		{
			if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index));
			keys[index] = name;
		}
		protected override void ClearItems() { base.ClearItems(); keys.Clear(); }
	}

	public class ImageCollection : Component, ISupportInitialize
	{
		ImageCollectionStreamer stream;
		public ImageCollection() { }
		public ImageCollection(IContainer container) { container?.Add(this); }
		public Size ImageSize { get; set; } = new Size(16, 16);
		public ImageCollectionImages Images { get; } = new ImageCollectionImages();
		/// <summary>Setting it splits the PNG strip into ImageSize-wide images.</summary>
		public ImageCollectionStreamer ImageStream
		{
			get => stream;
			set
			{
				stream = value;
				Images.Clear();
				if (value?.Data == null || value.Data.Length == 0) return;
				int w = ImageSize.Width, h = ImageSize.Height;
				using (var ms = new MemoryStream(value.Data))
				using (var strip = new Bitmap(ms))
					for (int x = 0; x + w <= strip.Width; x += w)
						Images.Add(strip.Clone(new Rectangle(x, 0, w, Math.Min(h, strip.Height)), PixelFormat.Format32bppArgb));
			}
		}
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>Images of an ImageCollection as one PNG strip, serialised under "Data".</summary>
	[Serializable]
	public class ImageCollectionStreamer : ISerializable
	{
		public ImageCollectionStreamer(byte[] data) { Data = data; }
		protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context) { Data = (byte[])info.GetValue("Data", typeof(byte[])); }
		public byte[] Data { get; }
		public void GetObjectData(SerializationInfo info, StreamingContext context) { info.AddValue("Data", Data); }
	}
}

namespace DevExpress.LookAndFeel
{
	/// <summary>
	/// SkinName is only stored here; in DevExpress, setting it on the default look and feel reskins
	/// the application's DevExpress controls.
	/// </summary>
	public class UserLookAndFeel { public string SkinName { get; set; } }

	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}
}

namespace DevExpress.XtraLayout.Utils
{
	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public readonly int Left, Right, Top, Bottom;
	}
}

namespace DevExpress.XtraLayout
{
	public abstract class BaseLayoutItem : Component, ISupportInitialize
	{
		public string CustomizationFormText { get; set; }
		public Point Location { get; set; }
		public string Name { get; set; }
		public Size Size { get; set; }
		public string Text { get; set; }
		public Utils.Padding Spacing { get; set; }
		public Size TextSize { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}
	/// <summary>
	/// Layout items here only hold their values and arrange no controls, whereas in DevExpress a
	/// LayoutControlGroup positions the controls of its items.
	/// </summary>
	public class LayoutControlGroup : BaseLayoutItem { }
	public class EmptySpaceItem : BaseLayoutItem { }
}
