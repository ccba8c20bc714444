/*
 * Holds double points and rectangles for chart geometry and marks a missing point with one value
 * per type: int.MinValue in both fields for Point, NaN for PointF and PointD. The isPoint
 * overloads test those markers, and the constructors and conversions carry a missing point from
 * one form to another.
 */
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// A point of double coordinates (data values or exact pixel positions).
	/// </summary>
	public struct PointD
	{
		public double X;
		public double Y;

		public static readonly PointD Empty = new PointD(0.0, 0.0);
		// markers of "no point"
		public static readonly Point nopoint = new Point(int.MinValue, int.MinValue);
		public static readonly PointF nopointf = new PointF(float.NaN, float.NaN);
		public static readonly PointD nopointd = new PointD(double.NaN, double.NaN);

		public PointD(double x, double y)
		{
			X = x;
			Y = y;
		}

		public PointD(PointF p)
		{
			X = p.X;
			Y = p.Y;
		}

		public PointD(Point p)
		{
			// Only the exact nopoint value becomes NaN; a Point with just one coordinate at
			// int.MinValue is kept as a number.
			if (isPoint(p))
			{
				X = p.X;
				Y = p.Y;
			}
			else
			{
				X = double.NaN;
				Y = double.NaN;
			}
		}

		public static bool isPoint(PointD p)
		{
			return !double.IsNaN(p.X) && !double.IsNaN(p.Y);
		}

		public static bool isPoint(Point p)
		{
			return p != nopoint;
		}

		public static bool isPoint(PointF p)
		{
			return !float.IsNaN(p.X) && !float.IsNaN(p.Y);
		}

		public Point ToPoint()
		{
			// Checked first so a NaN point maps back to nopoint and is not cast to int; a real
			// point is rounded, e.g. (2.5, 3.6) becomes (2, 4) under Math.Round's round-to-even
			// rule.
			if (!isPoint(this))
				return nopoint;
			return new Point((int)Math.Round(X), (int)Math.Round(Y));
		}

		public PointF ToPointF()
		{
			return new PointF((float)X, (float)Y);
		}
	}

	/// <summary>
	/// A rectangle of double coordinates.
	/// </summary>
	public struct RectangleD
	{
		public double X;
		public double Y;
		public double Width;
		public double Height;

		public RectangleD(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public double Left
		{
			get { return X; }
		}

		public double Top
		{
			get { return Y; }
		}

		public double Right
		{
			get { return X + Width; }
		}

		public Rectangle ToRectangle()
		{
			return C1.Win.C1ChartBase.CFTools.Round(this);
		}
	}
}
