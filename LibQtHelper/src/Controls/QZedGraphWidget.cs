/*
 * Draws a ZedGraph MasterPane into an off-screen GDI+ bitmap, encodes it as PNG and shows it as
 * the pixmap of a Qt label. SetGraph and addLine only add curves to the first pane, and nothing is
 * shown until UpdateImage fits the master pane to the widget, rescales the axes, redraws and sets
 * the pixmap. The shared Rotator gives each new line its next color and is reset whenever the
 * graph is rebuilt or cleared. Resize events redo the layout, refresh CurrentImage and repaint.
 */
using System.IO;
using System.Drawing;
using ZedGraph;
using com.belmevo.qt.gui;
using System.Drawing.Imaging;
using com.belmevo.qt.core;

namespace LibQtHelper.Controls
{
	public class QZedGraphWidget : QLabel
	{
		#region Properties
		/// <summary>
		/// Gets or sets the master pane of the ZedGraph Control.
		/// </summary>
		public MasterPane Control{get; set;}
		/// <summary>
		/// Gets or sets the first graph pane.
		/// </summary>
		/// <value>The first pane.</value>
		public GraphPane FirstPane {
			get {
				// Reading FirstPane creates an empty pane when the list is empty, for example
				// after clear(), so callers never hit an index error.
				if(Control.PaneList.Count == 0)
				{
					Control.PaneList.Add(new GraphPane());
				}
				return Control.PaneList[0];
			}
			set {
				// Setting replaces every pane, so the master pane then holds only the given one.
				Control.PaneList.Clear();
				Control.PaneList.Add(value);
			}
		}
		/// <summary>
		/// Gets or sets the current image.
		/// </summary>
		/// <value>The current image.</value>
		public QImage CurrentImage { get; set; }

		/// <summary>
		/// The color rotator for the graph.
		/// </summary>
		public ColorSymbolRotator Rotator{get; set;}
		#endregion
		#region Methods and Constructors
		public QZedGraphWidget (QWidget parent) : base(parent)
		{

			MasterPane graph = new MasterPane();
			graph.AxisChange();
			Rotator = new ColorSymbolRotator();
			// Scaled contents stretch the last rendered pixmap to the label's size between
			// renders.
			setScaledContents(true);
			setMinimumSize(new QSize(300,300));
			Control = graph;
			UpdateImage();
		}
		public void UpdateImage()
		{
			UpdateImage(true);

		}
		/// <summary>
		/// Order matters: the layout is fitted to the widget first, then the axes are rescaled to
		/// the current curves, and only then is the bitmap drawn and shown. Passing false keeps the
		/// previous layout.
		/// </summary>
		public void UpdateImage(bool shouldResize)
		{
			if (shouldResize) {
				Resize();
			}
			Control.AxisChange();
			CurrentImage = ToQImage();
			setPixmap(QPixmap.fromImage(CurrentImage));
			update();
		}
		public void SetGraph(double[,] data, string[] headers)
		{
			SetGraph(data,headers,0);
		}
		/// <summary>
		/// Sets the graph for plotting multiple lines, separated by the first index.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="headers">The file headers.</param>
		/// <param name="xIndex">The column used for the x values.</param>
		public void SetGraph(double[,] data, string[] headers, int xIndex)
		{
			GraphPane pane = new GraphPane();
			pane.XAxis.Scale.MaxGrace = 0;
			pane.YAxis.Scale.MaxGrace = 0;
			Rotator = new ColorSymbolRotator();
			FirstPane = pane;
			// One list is built per header column, and each row i adds the point (data[i, xIndex],
			// data[i, j]). With headers {t, a, b} and xIndex 0, curves "a" and "b" are plotted
			// against column t, and column t's own list is built but not drawn.
			PointPairList[] p = new PointPairList[headers.Length];
			for(int j = 0 ; j < headers.Length ; j++)
			{
				p[j] = new PointPairList();
				for(int i=0; i < data.GetLength(0); i++)
				{
					p[j].Add(data[i,xIndex],data[i,j]);
				}
				if(j == xIndex){continue;}
				addLine(headers[j], p[j]);


			}
			pane.AxisChange();
		}

		public string text()
		{
			return Control.Title.Text;
		}
		public void setText(string value)
		{
			Control.Title.Text = value;
		}
		/// <summary>
		/// This refreshes CurrentImage but does not set the pixmap. A later FirstPane read
		/// recreates an empty pane.
		/// </summary>
		public void clear()
		{
			Control.PaneList.Clear();
			Control.AxisChange();
			Rotator = new ColorSymbolRotator();
			CurrentImage = ToQImage();
		}
		/// <summary>
		/// Overloads without a color take the next rotator color, those without a width use 2, and
		/// those without a pane draw on FirstPane.
		/// </summary>
		public void addLine(string label, double[] xValues, double[] yValues)
		{
			addLine (label, xValues, yValues, ConvertColor(Rotator.NextColor));
		}
		public void addLine(string label, PointPairList list)
		{
			addLine (label, list, ConvertColor (Rotator.NextColor));

		}

		public void addLine(string label, PointPairList list, QColor color)
		{
			addLine(label, list, color, 2);
		}
		public void addLine(string label, double[] xValues, double[] yValues, QColor color)
		{
			addLine(label, xValues, yValues, color, 2);
		}
		public void addLine(string label, PointPairList list, QColor color, float width)
		{
			addLine (FirstPane, label, list, color, width);

		}
		public void addLine(string label, double[] xValues, double[] yValues, QColor color, float width)
		{
			addLine (FirstPane, label, xValues, yValues, color, width);
		}

		/// <summary>
		/// Adds a smooth line to the specified pane.
		/// </summary>
		/// <param name="pane">Pane.</param>
		/// <param name="label">Label.</param>
		/// <param name="list">A point pair list of the form (x,Y)</param>
		/// <param name="color">Color.</param>
		/// <param name="width">Width.</param>
		public void addLine(GraphPane pane, string label, PointPairList list, QColor color, float width)
		{
			LineItem myCurve = new LineItem(label, list, ConvertColor(color), SymbolType.None);
			myCurve.Line.Width = width;
			myCurve.Line.IsAntiAlias = true;
			pane.CurveList.Add(myCurve);
		}
		public void addLine(GraphPane pane, string label, double[] xValues, double[] yValues, QColor color, float width)
		{
			PointPairList list = new PointPairList(xValues, yValues);
			addLine (pane, label, list, color, width);
		}

		/// <summary>
		/// Resize this instance.
		/// </summary>
		private void Resize()
		{

			int w = width();
			int h = height();
			// A widget that has not been laid out yet has no size, and GDI+ cannot create an empty
			// bitmap, so the layout is left as it is.
			if (h <= 0 || w <= 0) {
				return;
			}
			// The scratch bitmap only supplies a Graphics context for ReSize and is disposed
			// straight away.
			using (Bitmap bitmap = new Bitmap(w,h))
			using (Graphics g = System.Drawing.Graphics.FromImage(bitmap))
				Control.ReSize(g, new RectangleF(0,0,w,h));
			CurrentImage = ToQImage ();
		}
		protected override void resizeEvent(QResizeEvent e) {
			Resize();
			update();
		}
		private QImage ToQImage()
		{

			int w = width();
			int h = height();
			if (h <= 0 || w <= 0) {
				// An unsized widget gets an empty QImage instead of a drawn one.
				return new QImage();
			}
			System.Drawing.Bitmap bitmap = new Bitmap(w,h);
			using (bitmap)
			{
				using (Graphics g = System.Drawing.Graphics.FromImage(bitmap))
					Control.Draw(g);

				using (MemoryStream ms = new MemoryStream())
				{
					
					// The PNG round trip through memory turns the GDI+ bitmap into a Qt image.
					bitmap.Save(ms, ImageFormat.Png);
					return QImage.fromData(new QByteArray(ms.GetBuffer()));
				}
			}
		}
		#endregion
		#region Static members
		public static System.Drawing.Color ConvertColor(QColor qColor)
		{
			// FromArgb takes alpha first, while the QColor constructor below takes it last.
			return System.Drawing.Color.FromArgb(qColor.alpha(), qColor.red(), qColor.green(), qColor.blue());
		}
		public static QColor ConvertColor(System.Drawing.Color color)
		{
			return new QColor(color.R, color.G, color.B, color.A);
		}
		#endregion

	}
}
