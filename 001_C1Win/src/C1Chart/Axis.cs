/*
 * Axis is a public wrapper over an internal ChartAxis. Each property reads or writes the member of
 * the same name, so the wrapper holds no state of its own. Every wrapper around one ChartAxis,
 * such as the new one Area returns on each access, sees the same settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// An axis of the chart: its scale, ticks, grid lines, annotation and title.
	/// </summary>
	public class Axis
	{
		internal ChartAxis _axis = null;

		/// <summary>
		/// Wraps a new ChartAxis of its own, one that belongs to no chart area.
		/// </summary>
		public Axis()
		{
			_axis = new ChartAxis();
		}

		internal Axis(ChartAxis axis)
		{
			_axis = axis;
		}

		/// <summary>
		/// Read-only: the name is that of the wrapped axis.
		/// </summary>
		public string Name
		{
			get { return _axis.Name; }
		}

		public double Min
		{
			get { return _axis.Min; }
			set { _axis.Min = value; }
		}

		public double Max
		{
			get { return _axis.Max; }
			set { _axis.Max = value; }
		}

		/// <summary>
		/// DefaultValue attributes only tell designers and serializers which value counts as
		/// unchanged. The actual starting values come from ChartAxis.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoMin
		{
			get { return _axis.AutoMin; }
			set { _axis.AutoMin = value; }
		}

		[DefaultValue(true)]
		public bool AutoMax
		{
			get { return _axis.AutoMax; }
			set { _axis.AutoMax = value; }
		}

		public double UnitMajor
		{
			get { return _axis.UnitMajor; }
			set { _axis.UnitMajor = value; }
		}

		public double UnitMinor
		{
			get { return _axis.UnitMinor; }
			set { _axis.UnitMinor = value; }
		}

		[DefaultValue(true)]
		public bool AutoMajor
		{
			get { return _axis.AutoMajor; }
			set { _axis.AutoMajor = value; }
		}

		[DefaultValue(true)]
		public bool AutoMinor
		{
			get { return _axis.AutoMinor; }
			set { _axis.AutoMinor = value; }
		}

		[DefaultValue(TickMarksEnum.Outside)]
		public TickMarksEnum TickMajor
		{
			get { return _axis.TickMajor; }
			set { _axis.TickMajor = value; }
		}

		[DefaultValue(TickMarksEnum.Outside)]
		public TickMarksEnum TickMinor
		{
			get { return _axis.TickMinor; }
			set { _axis.TickMinor = value; }
		}

		[DefaultValue(TickLabelsEnum.NextToAxis)]
		public TickLabelsEnum TickLabels
		{
			get { return _axis.TickLabels; }
			set { _axis.TickLabels = value; }
		}

		/// <summary>
		/// The setter replaces the whole grid style held by the wrapped axis.
		/// </summary>
		public ChartGridStyle GridMajor
		{
			get { return _axis.GridMajor; }
			set { _axis.GridMajor = value; }
		}

		public ChartGridStyle GridMinor
		{
			get { return _axis.GridMinor; }
			set { _axis.GridMinor = value; }
		}

		[DefaultValue(AnnotationMethodEnum.Values)]
		public AnnotationMethodEnum AnnoMethod
		{
			get { return _axis.AnnoMethod; }
			set { _axis.AnnoMethod = value; }
		}

		/// <summary>
		/// No setter: labels are changed through the collection the wrapped axis returns.
		/// </summary>
		public ValueLabelsCollection ValueLabels
		{
			get { return _axis.ValueLabels; }
		}

		[DefaultValue(FormatEnum.NumericGeneral)]
		public FormatEnum AnnoFormat
		{
			get { return _axis.AnnoFormat; }
			set { _axis.AnnoFormat = value; }
		}

		[DefaultValue("")]
		public string AnnoFormatString
		{
			get { return _axis.AnnoFormatString; }
			set { _axis.AnnoFormatString = value; }
		}

		[DefaultValue(false)]
		public bool IsLogarithmic
		{
			get { return _axis.IsLogarithmic; }
			set { _axis.IsLogarithmic = value; }
		}

		[DefaultValue(false)]
		public bool Reversed
		{
			get { return _axis.Reversed; }
			set { _axis.Reversed = value; }
		}

		[DefaultValue(2)]
		public int Thickness
		{
			get { return _axis.Thickness; }
			set { _axis.Thickness = value; }
		}

		public bool OnTop
		{
			get { return _axis.OnTop; }
			set { _axis.OnTop = value; }
		}

		public CompassEnum Compass
		{
			get { return _axis.Compass; }
			set { _axis.Compass = value; }
		}

		public string Text
		{
			get { return _axis.Text; }
			set { _axis.Text = value; }
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return _axis.Visible; }
			set { _axis.Visible = value; }
		}

		public Style Style
		{
			get { return Style.newStyleFromBaseStyle(_axis.Style); }
		}
	}
}
