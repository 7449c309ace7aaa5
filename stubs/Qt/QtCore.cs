// Stand-in for the core classes of the Qt GUI toolkit (Qt Jambi, namespace com.belmevo.qt.core),
// whose native library cannot be had: plain value types that compute as Qt does, and QObject with
// event filters. Compiled into 012's assembly; see stubs/Qt in the README.
using System;
using System.Collections.Generic;

namespace com.belmevo.qt.core
{
	public class QObject
	{
		internal readonly List<QObject> filters = new List<QObject>();

		public void installEventFilter(QObject filter)
		{
			filters.Remove(filter);
			filters.Insert(0, filter);
		}

		/// <summary>Returns true to stop the event; the default lets every event pass.</summary>
		public virtual bool eventFilter(QObject watched, QEvent e) { return false; }

		public virtual bool @event(QEvent e) { return false; }
	}

	public class QEvent { }

	public class QPointF
	{
		private double xp, yp;
		public QPointF(double x, double y) { xp = x; yp = y; }
		public double x() { return xp; }
		public double y() { return yp; }
		public void setX(double x) { xp = x; }
		public void setY(double y) { yp = y; }
	}

	public class QSizeF
	{
		private readonly double w, h;
		public QSizeF(double width, double height) { w = width; h = height; }
		public double width() { return w; }
		public double height() { return h; }
	}

	public class QSize
	{
		private readonly int w, h;
		public QSize(int width, int height) { w = width; h = height; }
		public int width() { return w; }
		public int height() { return h; }
	}

	public class QRectF
	{
		private readonly double xp, yp, w, h;
		public QRectF(double x, double y, double width, double height) { xp = x; yp = y; w = width; h = height; }
		public double x() { return xp; }
		public double y() { return yp; }
		public double width() { return w; }
		public double height() { return h; }
		public QPointF center() { return new QPointF(xp + w / 2, yp + h / 2); }
	}

	public class QLineF
	{
		private readonly QPointF a, b;
		public QLineF(QPointF p1, QPointF p2) { a = p1; b = p2; }
		public double dx() { return b.x() - a.x(); }
		public double dy() { return b.y() - a.y(); }

		/// <summary>The line from the same start with length 1 (a null line stays null).</summary>
		public QLineF unitVector()
		{
			double length = Math.Sqrt(dx() * dx() + dy() * dy());
			if (length == 0) return new QLineF(a, b);
			return new QLineF(a, new QPointF(a.x() + dx() / length, a.y() + dy() / length));
		}
	}

	public class QByteArray
	{
		public QByteArray(byte[] data) { Data = data; }
		internal byte[] Data { get; }
	}

	public sealed class Qt
	{
		/// <summary>A keyboard modifier; the values are Qt's, one bit each.</summary>
		public sealed class KeyboardModifier
		{
			public static readonly KeyboardModifier NoModifier = new KeyboardModifier(0);
			public static readonly KeyboardModifier ShiftModifier = new KeyboardModifier(0x02000000);
			public static readonly KeyboardModifier ControlModifier = new KeyboardModifier(0x04000000);
			public static readonly KeyboardModifier AltModifier = new KeyboardModifier(0x08000000);
			public static readonly KeyboardModifier MetaModifier = new KeyboardModifier(0x10000000);
			private readonly int bits;
			private KeyboardModifier(int value) { bits = value; }
			public int value() { return bits; }
		}

		/// <summary>Key codes that are not characters.</summary>
		public enum Key { Key_F1 = 0x01000030, Key_F5 = 0x01000034 }

		/// <summary>A set of keyboard modifiers.</summary>
		public sealed class KeyboardModifiers
		{
			private readonly int bits;
			public KeyboardModifiers(params KeyboardModifier[] modifiers)
			{
				foreach (KeyboardModifier m in modifiers) bits |= m.value();
			}
			public int value() { return bits; }
		}
	}
}
