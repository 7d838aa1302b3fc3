// Stand-in for the ReportPrinting library: a PrintDocument whose maker adds text, tables and images, laid out page by page.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;

namespace ReportPrinting
{
	public interface IReportMaker
	{
		void MakeDocument(ReportDocument reportDocument);
	}

	public enum Direction
	{
		Vertical
	}

	public class TextStyle
	{
		static TextStyle()
		{
			ResetStyles();
		}

		private TextStyle(float size, bool bold)
		{
			Size = size;
			Bold = bold;
		}

		public static TextStyle Normal { get; private set; }
		public static TextStyle Heading1 { get; private set; }
		public static TextStyle TableHeader { get; private set; }
		public static TextStyle TableRow { get; private set; }

		public FontFamily FontFamily { get; set; }
		public Brush Brush { get; set; }
		public float Size { get; set; }
		public float SizeDelta { get; set; }
		public bool Bold { get; set; }
		/// <summary>Space below a paragraph, in inches.</summary>
		public float MarginBottom { get; set; }

		public static void ResetStyles()
		{
			Normal = new TextStyle(10f, false);
			Heading1 = new TextStyle(14f, true);
			TableHeader = new TextStyle(10f, true);
			TableRow = new TextStyle(10f, false);
		}

		/// <summary>
		/// The family of the styles that name none. Each FontFamily.GenericSansSerif is a new handle on libgdiplus's one
		/// shared family, counted without a lock: handles left to the finalizer thread corrupt that count and crash the process.
		/// </summary>
		private static readonly FontFamily SansSerif = FontFamily.GenericSansSerif;

		internal Font CreateFont()
		{
			return new Font(FontFamily ?? SansSerif, Math.Max(1f, Size + SizeDelta), Bold ? FontStyle.Bold : FontStyle.Regular);
		}

		internal Brush TextBrush { get { return Brush ?? Brushes.Black; } }
	}

	/// <summary>A piece of the report. Sizes are in hundredths of an inch, the printer page unit.</summary>
	public abstract class ReportSection
	{
		internal abstract float Measure(Graphics g, float width);
		internal abstract void Draw(Graphics g, RectangleF bounds);
		internal virtual IEnumerable<ReportSection> Blocks() { yield return this; }
	}

	internal class SectionText : ReportSection
	{
		internal readonly string Text;
		internal readonly TextStyle Style;
		internal readonly StringFormat Format;

		internal SectionText(string text, TextStyle style, StringAlignment alignment = StringAlignment.Near)
		{
			Text = text ?? string.Empty;
			Style = style;
			Format = new StringFormat { Alignment = alignment };
		}

		internal override float Measure(Graphics g, float width)
		{
			using (Font font = Style.CreateFont())
				return g.MeasureString(Text.Length == 0 ? " " : Text, font, (int)width).Height + Style.MarginBottom * 100f;
		}

		internal override void Draw(Graphics g, RectangleF bounds)
		{
			using (Font font = Style.CreateFont())
				g.DrawString(Text, font, Style.TextBrush, bounds, Format);
		}
	}

	public class SectionImage : ReportSection
	{
		public SectionImage(Image image)
		{
			Image = image;
		}

		internal Image Image { get; private set; }
		/// <summary>0 draws the image opaque, 100 leaves it invisible.</summary>
		public int Transparency { get; set; }

		private SizeF Size(float width)
		{
			if (Image == null)
				return SizeF.Empty;
			// a Bitmap made under Mono has a resolution of 0: take the screen's 96 dpi, as .NET gives it
			float dpiX = Image.HorizontalResolution > 0f ? Image.HorizontalResolution : 96f, dpiY = Image.VerticalResolution > 0f ? Image.VerticalResolution : 96f;
			var size = new SizeF(Image.Width * 100f / dpiX, Image.Height * 100f / dpiY);
			return size.Width > width ? new SizeF(width, size.Height * width / size.Width) : size;
		}

		internal override float Measure(Graphics g, float width)
		{
			return Size(width).Height;
		}

		internal override void Draw(Graphics g, RectangleF bounds)
		{
			if (Image == null)
				return;
			SizeF size = Size(bounds.Width);
			var target = new Rectangle((int)bounds.X, (int)bounds.Y, (int)size.Width, (int)size.Height);
			if (Transparency <= 0)
			{
				g.DrawImage(Image, target);
				return;
			}
			using (var attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(new ColorMatrix { Matrix33 = 1f - Math.Min(100, Transparency) / 100f });
				g.DrawImage(Image, target, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
			}
		}
	}

	internal class LinearLayout : ReportSection
	{
		internal readonly List<ReportSection> Children = new List<ReportSection>();

		internal override float Measure(Graphics g, float width) { return 0f; }
		internal override void Draw(Graphics g, RectangleF bounds) { }
		internal override IEnumerable<ReportSection> Blocks() { return Children.SelectMany(c => c.Blocks()); }
	}

	internal class SectionTable : ReportSection
	{
		internal class Column
		{
			internal string Field, Header;
			internal float MaxWidth;
			internal bool SizeToHeader, SizeToContents;
		}

		internal readonly DataView Data;
		internal readonly bool ShowHeader;
		internal readonly float MaxWidth;
		internal readonly List<Column> Columns = new List<Column>();
		private float[] _widths;

		internal SectionTable(DataView data, bool showHeader, float maxWidth)
		{
			Data = data;
			ShowHeader = showHeader;
			MaxWidth = maxWidth;
		}

		internal override IEnumerable<ReportSection> Blocks()
		{
			if (ShowHeader)
				yield return new Row(this, Columns.Select(c => c.Header).ToArray(), TextStyle.TableHeader);
			foreach (DataRowView row in Data)
				yield return new Row(this, Columns.Select(c => Convert.ToString(row[c.Field])).ToArray(), TextStyle.TableRow);
		}

		internal override float Measure(Graphics g, float width) { return 0f; }
		internal override void Draw(Graphics g, RectangleF bounds) { }

		private float[] Widths(Graphics g, float width)
		{
			if (_widths != null)
				return _widths;
			var widths = new float[Columns.Count];
			using (Font headerFont = TextStyle.TableHeader.CreateFont())
			using (Font rowFont = TextStyle.TableRow.CreateFont())
				for (int i = 0; i < widths.Length; i++)
				{
					Column c = Columns[i];
					float w = c.SizeToHeader || !c.SizeToContents ? g.MeasureString(c.Header ?? string.Empty, headerFont).Width : 0f;
					if (c.SizeToContents)
						foreach (DataRowView row in Data)
							w = Math.Max(w, g.MeasureString(Convert.ToString(row[c.Field]), rowFont).Width);
					widths[i] = Math.Min(w + 10f, c.MaxWidth * 100f);
				}
			float limit = Math.Min(width, MaxWidth * 100f), total = widths.Sum();
			if (total > limit)
				for (int i = 0; i < widths.Length; i++)
					widths[i] *= limit / total;
			return _widths = widths;
		}

		private class Row : ReportSection
		{
			private readonly SectionTable _table;
			private readonly string[] _cells;
			private readonly TextStyle _style;

			internal Row(SectionTable table, string[] cells, TextStyle style)
			{
				_table = table;
				_cells = cells;
				_style = style;
			}

			internal override float Measure(Graphics g, float width)
			{
				float[] widths = _table.Widths(g, width);
				float height = 0f;
				using (Font font = _style.CreateFont())
					for (int i = 0; i < _cells.Length; i++)
						height = Math.Max(height, g.MeasureString(_cells[i].Length == 0 ? " " : _cells[i], font, (int)widths[i]).Height);
				return height + 4f;
			}

			internal override void Draw(Graphics g, RectangleF bounds)
			{
				float[] widths = _table.Widths(g, bounds.Width);
				float x = bounds.X;
				using (Font font = _style.CreateFont())
					for (int i = 0; i < _cells.Length; i++)
					{
						g.DrawString(_cells[i], font, _style.TextBrush, new RectangleF(x, bounds.Y + 2f, widths[i], bounds.Height));
						x += widths[i];
					}
				g.DrawLine(Pens.Gray, bounds.X, bounds.Bottom, x, bounds.Bottom);
			}
		}
	}

	public class ReportDocument : PrintDocument
	{
		internal readonly List<ReportSection> Body = new List<ReportSection>();
		internal SectionText[] PageHeader, PageFooter;
		private List<ReportSection> _blocks;
		private int _next;

		public IReportMaker ReportMaker { get; set; }

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			Body.Clear();
			PageHeader = PageFooter = null;
			if (ReportMaker != null)
				ReportMaker.MakeDocument(this);
			_blocks = Body.SelectMany(s => s.Blocks()).ToList();
			_next = 0;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Graphics g = e.Graphics;
			// hundredths of an inch, set as points scaled: a printer's Graphics under Mono, left in its Display unit,
			// draws text 100/72 too large and too far from the origin, and drops what then falls outside its layout rectangle;
			// Mono hands the same Graphics to each page, so the scale is set anew
			g.PageUnit = GraphicsUnit.Point;
			g.ResetTransform();
			g.ScaleTransform(0.72f, 0.72f);
			RectangleF area = e.MarginBounds;
			if (PageHeader != null)
				area = DrawLine(g, PageHeader, area, true);
			if (PageFooter != null)
				area = DrawLine(g, PageFooter, area, false);
			float y = area.Top;
			while (_next < _blocks.Count)
			{
				float height = _blocks[_next].Measure(g, area.Width);
				if (y + height > area.Bottom && y > area.Top)
					break;
				_blocks[_next++].Draw(g, new RectangleF(area.X, y, area.Width, height));
				y += height;
			}
			e.HasMorePages = _next < _blocks.Count;
		}

		/// <summary>Draws a left/centre/right line at the top or bottom of the area and returns the area left.</summary>
		private static RectangleF DrawLine(Graphics g, SectionText[] parts, RectangleF area, bool top)
		{
			float height = parts.Max(p => p.Measure(g, area.Width));
			float y = top ? area.Top : area.Bottom - height;
			foreach (SectionText part in parts)
				part.Draw(g, new RectangleF(area.X, y, area.Width, height));
			return new RectangleF(area.X, top ? area.Top + height * 1.5f : area.Top, area.Width, area.Height - height * 1.5f);
		}
	}

	public class ReportBuilder
	{
		private readonly ReportDocument _document;
		private readonly Stack<List<ReportSection>> _containers = new Stack<List<ReportSection>>();
		private SectionTable _table;

		public ReportBuilder(ReportDocument document)
		{
			_document = document;
			_containers.Push(document.Body);
		}

		public void AddPageHeader(string left, string center, string right)
		{
			_document.PageHeader = Line(left, center, right, TextStyle.Heading1);
		}

		public void AddPageFooter(string left, string center, string right)
		{
			_document.PageFooter = Line(left, center, right, TextStyle.Normal);
		}

		private static SectionText[] Line(string left, string center, string right, TextStyle style)
		{
			return new[] { new SectionText(left, style), new SectionText(center, style, StringAlignment.Center), new SectionText(right, style, StringAlignment.Far) };
		}

		/// <summary>
		/// The direction argument is ignored in this stub, and the layout's sections are always
		/// stacked top to bottom, unlike ReportPrinting, whose linear layouts can also place
		/// sections side by side (Direction.Horizontal).
		/// </summary>
		public void StartLinearLayout(Direction direction)
		{
			var layout = new LinearLayout();
			AddSection(layout);
			_containers.Push(layout.Children);
		}

		public void FinishLinearLayout()
		{
			if (_containers.Count > 1)
				_containers.Pop();
		}

		public void AddSection(ReportSection section)
		{
			_containers.Peek().Add(section);
		}

		public void AddText(string text)
		{
			AddSection(new SectionText(text, TextStyle.Normal));
		}

		/// <param name="showHeader">Print the column headers above the rows.</param>
		/// <param name="maxWidth">Widest the table may be, in inches.</param>
		public void AddTable(DataView data, bool showHeader, float maxWidth)
		{
			_table = new SectionTable(data, showHeader, maxWidth);
			AddSection(_table);
		}

		/// <param name="maxWidth">Widest the column may be, in inches.</param>
		public void AddColumn(string field, string header, float maxWidth, bool sizeToHeader, bool sizeToContents)
		{
			if (_table == null)
				throw new InvalidOperationException("AddColumn needs a table: call AddTable first.");
			_table.Columns.Add(new SectionTable.Column { Field = field, Header = header, MaxWidth = maxWidth, SizeToHeader = sizeToHeader, SizeToContents = sizeToContents });
		}
	}
}
