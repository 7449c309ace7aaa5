// Stand-in for the widget and application classes of the Qt GUI toolkit (Qt Jambi, namespace
// com.belmevo.qt.gui), whose native library cannot be had. A widget wraps a Windows Forms control,
// made only when it is first needed, so widgets can be built without a display. Compiled into 012's
// assembly; see stubs/Qt in the README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.belmevo.qt.core;

namespace com.belmevo.qt.gui
{
	public class QResizeEvent : QEvent { }

	public abstract class QInputEvent : QEvent
	{
		private readonly Qt.KeyboardModifiers mods;
		protected QInputEvent(Qt.KeyboardModifiers modifiers) { mods = modifiers; }
		public Qt.KeyboardModifiers modifiers() { return mods; }
	}

	public class QWheelEvent : QInputEvent
	{
		private readonly int d;
		/// <summary>delta is negative when the wheel turns toward the user.</summary>
		public QWheelEvent(int delta, Qt.KeyboardModifiers modifiers) : base(modifiers) { d = delta; }
		public int delta() { return d; }
	}

	public class QKeyEvent : QInputEvent
	{
		private readonly int k;
		/// <summary>key is a Qt.Key value, or a letter's or digit's character code.</summary>
		public QKeyEvent(int key, Qt.KeyboardModifiers modifiers) : base(modifiers) { k = key; }
		public int key() { return k; }
	}

	public class QWidget : QObject
	{
		private readonly QWidget parent;
		private readonly List<QWidget> children = new List<QWidget>();
		private int w = 100, h = 30;
		private QSize minimum = new QSize(0, 0);
		private string title = "";
		private Control control;

		public QWidget() : this(null) { }

		public QWidget(QWidget parent)
		{
			this.parent = parent;
			if (parent == null) { w = 640; h = 480; return; }
			parent.children.Add(this);
			if (parent.control != null) parent.AttachChild(this);
		}

		/// <summary>The Windows Forms control that shows this widget, made on first use.</summary>
		public Control NativeControl
		{
			get
			{
				if (control != null) return control;
				control = CreateControl();
				control.Size = new Size(w, h);
				control.MinimumSize = new Size(minimum.width(), minimum.height());
				control.SizeChanged += (s, e) =>
				{
					w = control.Width;
					h = control.Height;
					QApplication.sendEvent(this, new QResizeEvent());
				};
				control.MouseWheel += (s, e) => QApplication.sendEvent(this, new QWheelEvent(e.Delta, QApplication.Modifiers(Control.ModifierKeys)));
				control.Paint += (s, e) => PaintControl(e.Graphics);
				foreach (QWidget child in children) AttachChild(child);
				return control;
			}
		}

		internal bool HasControl { get { return control != null; } }

		internal virtual Control CreateControl() { return new Canvas(); }

		internal virtual void AttachChild(QWidget child) { control.Controls.Add(child.NativeControl); }

		internal virtual void PaintControl(Graphics g) { }

		/// <summary>Shows the widget; a widget without parent opens as a window.</summary>
		public void show()
		{
			if (parent != null || control?.Parent != null) { NativeControl.Visible = true; return; }
			Form form = new Form { Text = title, ClientSize = new Size(w, h), KeyPreview = true };
			NativeControl.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.KeyDown += (s, e) =>
			{
				// Only F1 to F24 are mapped to Qt codes; letters and digits match because their
				// Windows key codes equal Qt's, but any other key reaches filters with its Windows
				// code rather than Qt's.
				int key = e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F24 ? (int)Qt.Key.Key_F1 + (e.KeyCode - Keys.F1) : (int)e.KeyCode;
				e.Handled = e.SuppressKeyPress = QApplication.sendEvent(this, new QKeyEvent(key, QApplication.Modifiers(e.Modifiers)));
			};
			QApplication.OpenWindow(form, this);
			form.Show();
		}

		public void setWindowTitle(string text)
		{
			title = text;
			if (control?.Parent is Form) control.Parent.Text = text;
		}

		public int width() { return w; }
		public int height() { return h; }

		public void resize(int width, int height)
		{
			w = Math.Max(width, minimum.width());
			h = Math.Max(height, minimum.height());
			if (control?.Parent is Form) control.Parent.ClientSize = new Size(w, h);
			else if (control != null) control.Size = new Size(w, h);
		}

		/// <summary>Sets the minimum size and grows the widget to it.</summary>
		public void setMinimumSize(QSize size)
		{
			minimum = size;
			if (control != null) control.MinimumSize = new Size(size.width(), size.height());
			resize(w, h);
		}

		public void update() { control?.Invalidate(); }

		protected virtual void resizeEvent(QResizeEvent e) { }

		protected virtual void wheelEvent(QWheelEvent e) { }

		public override bool @event(QEvent e)
		{
			if (e is QResizeEvent) resizeEvent((QResizeEvent)e);
			else if (e is QWheelEvent) wheelEvent((QWheelEvent)e);
			else return false;
			return true;
		}

		internal class Canvas : Control
		{
			public Canvas() { DoubleBuffered = true; ResizeRedraw = true; }
		}
	}

	public class QTextEdit : QWidget
	{
		private string text = "";

		public QTextEdit(QWidget parent) : base(parent) { }

		internal override Control CreateControl()
		{
			return new TextBox { Multiline = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 10), Text = text };
		}

		public void setPlainText(string value)
		{
			text = value ?? "";
			if (HasControl) NativeControl.Text = text;
		}

		public string toPlainText() { return HasControl ? NativeControl.Text : text; }
	}

	/// <summary>Shows one of its pages at a time, chosen by tabs.</summary>
	public class QTabWidget : QWidget
	{
		private readonly List<QWidget> pages = new List<QWidget>();
		private readonly List<string> labels = new List<string>();
		private int current;

		public QTabWidget(QWidget parent) : base(parent) { }

		internal override Control CreateControl() { return new TabControl(); }

		public int addTab(QWidget page, string label)
		{
			pages.Add(page);
			labels.Add(label);
			if (HasControl) AttachChild(page);
			return pages.Count - 1;
		}

		internal override void AttachChild(QWidget child)
		{
			int index = pages.IndexOf(child);
			if (index < 0) return;
			TabPage tab = new TabPage(labels[index]);
			child.NativeControl.Dock = DockStyle.Fill;
			tab.Controls.Add(child.NativeControl);
			TabControl tabs = (TabControl)NativeControl;
			tabs.TabPages.Add(tab);
			tabs.SelectedIndex = current;
		}

		public int currentIndex() { return HasControl ? ((TabControl)NativeControl).SelectedIndex : current; }

		public void setCurrentIndex(int index)
		{
			current = index;
			if (HasControl) ((TabControl)NativeControl).SelectedIndex = index;
		}
	}

	public class QLabel : QWidget
	{
		private QPixmap pixmap;
		private bool scaled;

		public QLabel(QWidget parent) : base(parent) { }

		public void setPixmap(QPixmap p) { pixmap = p; update(); }

		/// <summary>With scaled contents the pixmap is stretched to the label.</summary>
		public void setScaledContents(bool value) { scaled = value; }

		internal override void PaintControl(Graphics g)
		{
			if (pixmap?.Bitmap == null) return;
			if (scaled) g.DrawImage(pixmap.Bitmap, 0, 0, width(), height());
			else g.DrawImage(pixmap.Bitmap, 0, 0);
		}
	}

	public class QGraphicsView : QWidget
	{
		private QGraphicsScene sceneValue;
		private QTransform view = new QTransform();
		private double scrollY;

		public QGraphicsView(QGraphicsScene scene, QWidget parent) : base(parent) { sceneValue = scene; }
		public QGraphicsView(QWidget parent) : this(null, parent) { }
		public QGraphicsView(QGraphicsScene scene) : this(scene, null) { }

		public QGraphicsScene scene() { return sceneValue; }
		public void setScene(QGraphicsScene scene) { sceneValue = scene; update(); }

		/// <summary>A copy of the view's transform.</summary>
		public QTransform matrix() { return new QTransform().Then(view); }
		public void resetMatrix() { view = new QTransform(); update(); }
		public void scale(double sx, double sy) { view.scale(sx, sy); update(); }

		/// <summary>Scrolls the scene up or down.</summary>
		protected override void wheelEvent(QWheelEvent e)
		{
			// One wheel notch (delta 120) moves the scene 30 pixels; there is no horizontal
			// scrolling and no scroll bar as in Qt's view.
			scrollY += e.delta() / 4.0;
			update();
		}

		internal override void PaintControl(Graphics g)
		{
			// A scene brush that is not fully opaque gives plain white, where Qt still paints it;
			// the scene origin sits at the top-left instead of being centred as Qt's view aligns a
			// scene that fits.
			g.Clear(sceneValue != null && sceneValue.backgroundBrush().isOpaque() ? sceneValue.backgroundBrush().color().ToColor() : Color.White);
			if (sceneValue == null) return;
			QPainter painter = new QPainter(g);
			painter.setTransform(view.Then(new QTransform(1, 0, 0, 1, 0, scrollY)));
			sceneValue.render(painter);
		}
	}

	public class QApplication : QObject
	{
		private static QApplication self;
		private static Qt.KeyboardModifiers current = new Qt.KeyboardModifiers();
		private static int windows;

		public static QApplication instance() { return self; }

		public static void initialize(string[] args) { self = new QApplication(); }

		public static void shutdown() { self = null; }

		/// <summary>The modifiers of the last input event delivered.</summary>
		public static Qt.KeyboardModifiers keyboardModifiers() { return current; }

		/// <summary>Delivers the event: the application's filters, the receiver's filters, then the receiver.</summary>
		public static bool sendEvent(QObject receiver, QEvent e)
		{
			if (e is QInputEvent) current = ((QInputEvent)e).modifiers();
			List<QObject> filters = new List<QObject>(receiver.filters);
			if (self != null) filters.InsertRange(0, self.filters);
			foreach (QObject filter in filters)
				if (filter.eventFilter(receiver, e)) return true;
			return receiver.@event(e);
		}

		/// <summary>Runs the event loop until the last window closes.</summary>
		public static int exec()
		{
			// With no window opened this returns at once, whereas Qt's exec runs the loop until
			// quit is called.
			if (windows > 0) Application.Run();
			return 0;
		}

		internal static void OpenWindow(Form form, QWidget widget)
		{
			windows++;
			form.FormClosed += (s, e) => { if (--windows == 0) Application.ExitThread(); };
		}

		internal static Qt.KeyboardModifiers Modifiers(Keys keys)
		{
			List<Qt.KeyboardModifier> mods = new List<Qt.KeyboardModifier>();
			if ((keys & Keys.Shift) != 0) mods.Add(Qt.KeyboardModifier.ShiftModifier);
			if ((keys & Keys.Control) != 0) mods.Add(Qt.KeyboardModifier.ControlModifier);
			if ((keys & Keys.Alt) != 0) mods.Add(Qt.KeyboardModifier.AltModifier);
			return new Qt.KeyboardModifiers(mods.ToArray());
		}
	}
}
