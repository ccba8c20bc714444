/*
 * Renders a chart group on a polar layout. Alarm zones become filled ring sectors or wedges around
 * the axis centre. Each data series becomes lines and symbols: its (angle, value) pairs are turned
 * into Cartesian offsets and then into pixels through a scale-and-translate matrix. DrawData
 * clears the group's _plotCache and, when the plot area is visible, installs a fresh polarCache.
 * Stacked groups also record their new points in that cache. Both drawing methods reset the
 * Graphics clip before returning.
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	internal class PolarPlot : c1DataDraw
	{
		public PolarPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		internal Chart2DTypeEnum _chType
		{
			get
			{
				return m_group.ChartType;
			}
		}

		#region instance methods
        
		#region alarmzones
		/// <summary>
		/// Draws each visible alarm zone as a polygon built from arc points, but only when the X
		/// axis is in polar mode; an empty zone collection draws nothing.
		/// </summary>
		public override void DrawAlarmZones(Graphics g, Rectangle r)
		{
			ChartAxis xaxis = _chartarea.AxisX;
			if (!xaxis._isPolar)
				return;

			AlarmZonesCollection alarmZones = m_plotarea.AlarmZones;
			int zonescnt = alarmZones.Count;
			if (zonescnt <= 0)
				return;

			ChartAxis yaxis = _chartarea.AxisY;
			double yMin = yaxis.Min;
			double yMax = yaxis.Max;
			double xMin = xaxis.Min;
			double xMax = xaxis.Max;
			// Arc angles are multiplied by this sign, -1 for a normal axis and 1 for a reversed
			// one, which flips the sweep direction on screen.
			int xDir = xaxis.Reversed ? 1 : -1;
			bool yReversed = yaxis.Reversed;
			double scalefactor = yaxis.Scaling;

			Region oldRegion = g.Clip;
			// Zones are walked from last to first, so the zone at index 0 is painted over the
			// others.
			for (int i = zonescnt - 1; i >= 0; i--)
			{
				AlarmZone zone = alarmZones[i];
				if (!zone.Visible)
					continue;
				Brush brush = zone._getBrush();
				Pen pen = zone._getPen();
				// A zone lacking either a brush or a pen is skipped, and whichever of the two was
				// created is still disposed.
				if (brush == null || pen == null)
				{
					if (brush != null)
						brush.Dispose();
					if (pen != null)
						pen.Dispose();
					continue;
				}
				RectangleD ext = zone._extents;

				double tmpVal = 0;
				// X and Width hold the two angular bounds of the zone, and both zero means the
				// full X axis range. Otherwise the bounds are swapped when given in descending
				// order, e.g. X=90, Width=30 becomes X=30, Width=90.
				if (ext.Left == 0 && ext.Width == 0)
				{
					ext.X = xMin;
					ext.Width = xMax;
				}
				else
				{
					if (ext.Left > ext.Width)
					{
						tmpVal = ext.Width;
						ext.Width = ext.X;
						ext.X = tmpVal;
					}
				}

				// Turns the upper angular bound into a sweep; continuing the example, Width
				// becomes 90-30=60.
				ext.Width -= ext.X;

				//radius
				if (ext.Top == 0 && ext.Height == 0)
				{
					// Both radial bounds zero selects the full Y range; otherwise they are put in
					// ascending order below. Unlike the angle, Height stays an upper bound rather
					// than becoming a length.
					ext.Y = yMin;
					ext.Height = yMax;
				}
				else
				{
					if (ext.Top > ext.Height)
					{
						tmpVal = ext.Height;
						ext.Height = ext.Y;
						ext.Y = tmpVal;
					}
				}

				// Angles are offset by the axis' circular start and converted to degrees when the
				// axis uses other units, so the arc call below is given degree values.
				double startAngleR = ext.X + _chartarea.AxisX._circularStart;
				double sweepAngleD = ext.Width;
				if (!_chartarea.AxisX._circularDegrees)
				{
					startAngleR = _chartarea.AxisX._circular._toDegrees(startAngleR);
					sweepAngleD = _chartarea.AxisX._circular._toDegrees(sweepAngleD);
				}

				//calculate outer radius
				double radiusD2 = 0.0;
				double radiusD1 = 0.0;
				// radiusD1 is the outer and radiusD2 the inner radius in pixels. On a reversed Y
				// axis the centre stands for yMax, so the outer radius comes from the lower bound
				// (clamped to yMin) and the inner from the upper one. Otherwise both are distances
				// above yMin, and a lower bound under yMin gives inner radius 0. Example, not
				// reversed: yMin 0, bounds 2..5 and Scaling 10 give outer 50 and inner 20.
				if (yReversed)
				{
					radiusD1 = scalefactor;
					radiusD2 = (yMax - ext.Height) * scalefactor;
					if (ext.Y < yMin)
						radiusD1 *= (yMax - yMin);
					else
						radiusD1 *= (yMax - ext.Y);
				}
				else
				{
					radiusD1 = (ext.Height - yaxis.Min) * scalefactor;
					radiusD2 = 0.0;
					if (ext.Y >= yMin)
						radiusD2 = (ext.Y - yMin) * scalefactor;
				}

				// A zone whose inner radius exceeds yMax*Scaling is skipped, and an outer radius
				// beyond that value is cut down to it.
				if (radiusD2 > yMax * scalefactor)
					continue;
				if (radiusD1 > yMax * scalefactor)
					radiusD1 = yMax * scalefactor;

				ext.Width = radiusD1 * 2.0;
				ext.Height = ext.Width;
				ext.X = _chartarea.AxisX._circularCenter.X - ext.Width / 2.0;
				ext.Y = _chartarea.AxisX._circularCenter.Y - ext.Width / 2.0;

				// Outer arc, traced from the start angle through the sweep.
				Point[] parr1 = C1.Win.C1ChartBase.CFGraphics.ArcToPointsF(_chartarea.AxisX._circularCenter, (float)radiusD1, (float)(xDir * startAngleR), (float)(xDir * sweepAngleD));

				//calc end point of arc
				startAngleR += sweepAngleD;
				// The end angle is converted to radians for Math.Cos and Math.Sin. px0,py0 is the
				// outer arc's end point, and px1,py1 is the point on the same ray at the inner
				// radius, both shifted to the circle centre. With inner radius 0, px1,py1 is the
				// centre itself, which closes a pie-slice wedge.
				double cosAngle = _chartarea.AxisX._circular._toRadians(startAngleR);
				double px0 = radiusD1 * Math.Cos(cosAngle);
				double py0 = xDir * radiusD1 * Math.Sin(cosAngle);
				double px1 = px0 * radiusD2 / radiusD1;
				double py1 = py0 * radiusD2 / radiusD1;
				px0 += _chartarea.AxisX._circularCenter.X;
				py0 += _chartarea.AxisX._circularCenter.Y;
				px1 += _chartarea.AxisX._circularCenter.X;
				py1 += _chartarea.AxisX._circularCenter.Y;

				Point[] parr2 = null;
				// Ring sector: the inner arc is traced from the end angle back by the sweep. The
				// polygon therefore runs outer arc, outer end, inner end and inner arc, then
				// closes back to the outer start.
				if (radiusD2 > 0.0)
				{
					double roffset = radiusD1 - radiusD2;
					double doffset = roffset * 2.0;
					ext.X += roffset; ext.Y += roffset; ext.Width -= doffset; ext.Height -= doffset;

					parr2 = C1.Win.C1ChartBase.CFGraphics.ArcToPointsF(_chartarea.AxisX._circularCenter, (float)radiusD2, (float)(xDir * startAngleR), (float)(-xDir * sweepAngleD));
					Point[] parr3 = new Point[parr1.Length + 2 + parr2.Length];
					Array.Copy(parr1, 0, parr3, 0, parr1.Length);
					parr3[parr1.Length] = new PointD(px0, py0).ToPoint();
					parr3[parr1.Length + 1] = new PointD(px1, py1).ToPoint();
					Array.Copy(parr2, 0, parr3, parr1.Length + 2, parr2.Length);
					parr1 = parr3;
				}
				else
				{
					// Wedge: the outer arc followed by its end point and the centre.
					Point[] parr3 = new Point[parr1.Length + 2];
					Array.Copy(parr1, 0, parr3, 0, parr1.Length);
					parr3[parr1.Length] = new PointD(px0, py0).ToPoint();
					parr3[parr1.Length + 1] = new PointD(px1, py1).ToPoint();
					parr1 = parr3;
				}

				// Filled first and outlined afterwards, so the border lies over the fill.
				g.FillPolygon(brush, parr1);
				g.DrawPolygon(pen, parr1);
				if (brush != null)
					brush.Dispose();
				if (pen != null)
					pen.Dispose();
			}
			g.ResetClip();
		}
		#endregion alarmzones

        #region data
        /// <summary>
        /// Draws the plot data.
        /// </summary>
        /// <param name="g">A graphics object to use with drawing operations.</param>
        /// <param name="r">A rectangle with an area to draw into.</param>
        public override void DrawData(Graphics g, Rectangle r)
        {
            // The cache is cleared before the visibility check, so a hidden plot area leaves the
            // group with no cache at all.
            m_group._plotCache = null;
            if (!m_plotarea.Visible)
                return;

            ChartData data = m_group.ChartData;
            ChartAxis xaxis = _chartarea.AxisX;
            ChartAxis yaxis = _chartarea.AxisY;
            polarCache plotCache = new polarCache(m_plotarea, m_group);
            m_group._plotCache = plotCache;

            int chartSeriesCount = data.SeriesList.Count;
            if (chartSeriesCount > 0)
            {
                double x_scale = xaxis.Scaling;
                double y_scale = yaxis.Scaling;
                double x_translation = xaxis.Translation;
                double y_translation = yaxis.Translation;

                // Maps data-space Cartesian offsets to float pixel coordinates using both axes'
                // scaling and translation.
                MatrixD matrix_cd = getNewMatrixD(x_scale, y_scale, x_translation, y_translation, false);
                DataStacker stackers = null;	//stacks
                if (m_group.Stacked)
                {
                    stackers = new DataStacker();
                }
                // Counts every series, including skipped ones, so the index passed to
                // addStackedPoint matches the series' position in SeriesList.
                int dataindex = -1;
                double yMax = yaxis.Max;
                double yMin = yaxis.Min;
                bool xReversed = xaxis.Reversed;
                bool yReversed = yaxis.Reversed;

                foreach (ChartDataSeries dataseries in data.SeriesList)
                {
                    dataindex++;
                    if (dataseries.PointData.Length <= 0)
                        continue;
                    // Only series shown normally or with holes excluded are drawn.
                    if (dataseries.Display != SeriesDisplayEnum.Show && dataseries.Display != SeriesDisplayEnum.ExcludeHoles)
                        continue;

                    CFPen pen = dataseries.LineStyle._createCFPen(_chart.m_osBmp);
                    baseSymbolDraw symbol = null;
                    if (dataseries.SymbolStyle.Shape != SymbolShapeEnum.None)
                    {
                        symbol = new baseSymbolDraw(
                            (C1.Win.C1ChartBase.SymbolShapeEnum)dataseries.SymbolStyle.Shape,
                            dataseries.SymbolStyle.Color,
                            (int)dataseries.SymbolStyle.Size,
                            null);
                    }

                    PointLists points = new PointLists(data.Hole, dataseries.PointData.CopyDataOutPD());
                    points.ExcludeHoles = dataseries.Display == SeriesDisplayEnum.ExcludeHoles;
                    points.WithIndex = false;
                    // Stacking: holes are read as zero and the first point list is passed to the
                    // shared DataStacker. Its resulting PointDs replace the series' points, which
                    // are then re-split using the series' original hole mode.
                    if (stackers != null)
                    {
                        points.ZeroHolesEx = true;			//sets y==0 if y is Hole
                        points.makeLists();
                        bool excludeHoles = points.ExcludeHoles;
                        stackers.StacksPoints(points[0], false);
                        points = new PointLists(data.Hole, stackers.PointDs);
                        points.ExcludeHoles = excludeHoles;
                    }
                    points.makeLists();
                    int spointsindex = 0;
                    // Each array is one run of points drawn as its own polyline; its coordinates
                    // are overwritten in place with Cartesian values.
                    foreach(PointD[] spoints in points)
                    {
                        int spointslen = spoints.Length;
                        if (stackers != null)
                        {
                            // Only points the stacker flags as new are recorded in the polar
                            // cache, with their data values before conversion.
                            bool[] nflags = stackers.getNewPntFlags();
                            spointsindex = 0;
                            for (; spointsindex < spointslen; spointsindex++)
                            {
                                if (nflags[spointsindex])
                                    plotCache.addStackedPoint(dataindex, spoints[spointsindex]);
                            }
                        }
                        bool[] hflags = new bool[spointslen];
                        hflags.Initialize();

                        bool flagvalid = false;
                        spointsindex = 0;
                        for (; spointsindex < spointslen; spointsindex++)
                        {
                            // The angle is the X value plus the axis' circular start. The radius
                            // is Y's distance from yMin, or from yMax on a reversed axis, so that
                            // end of the Y axis sits at the centre.
                            double csi0 = spoints[spointsindex].X + xaxis._circularStart;
                            double csi1 = 0;

                            if (yReversed)
                            {
                                csi1 = yMax - spoints[spointsindex].Y;
                            }
                            else
                            {
                                csi1 = spoints[spointsindex].Y - yMin;
                            }

                            csi0 = m_group.Polar._toRadians(csi0);
                            // flagvalid becomes true once any point in the run lies above yMax (or
                            // below yMin when reversed) and then stays true. It switches line
                            // drawing to the variant clipped by the plot circle.
                            if (flagvalid == false)
                            {
                                if (yReversed)
                                    flagvalid = Math.Abs(spoints[spointsindex].Y) < yMin;
                                else
                                    flagvalid = Math.Abs(spoints[spointsindex].Y) > yMax;
                            }

                            bool b;
                            // hflags marks points whose absolute Y lies outside [yMin, yMax], and
                            // their symbols are not drawn.
                            if (!(Math.Abs(spoints[spointsindex].Y) > yMax || Math.Abs(spoints[spointsindex].Y) < yMin)) 
                                b = false;
                            else 
                                b=true;

                            hflags[spointsindex] = b;
                            // Polar to Cartesian, with Y negated for screen coordinates. For
                            // example, with the X axis in degrees, start 0, yMin 0, X=90 and Y=5
                            // give (0, -5), straight up from the centre. A reversed X axis mirrors
                            // Y so the angle runs the other way.
                            spoints[spointsindex].X = csi1 * Math.Cos(csi0);
                            spoints[spointsindex].Y = -(csi1 * Math.Sin(csi0));
                            if (xReversed)
                                spoints[spointsindex].Y = -spoints[spointsindex].Y;
                        }
                        PointF[] ppoints = matrix_cd.TransformDPointsToFPoints(spoints);
                        //draw point sets
                        if (ppoints.Length > 1 && pen != null)
                        {
                            // The clipping circle is centred on _circularCenter with radius half
                            // the width of _circularRect.
                            if (flagvalid)
                                C1.Win.C1ChartBase.CFGraphics.DrawLinesClippedByCircle(g, pen, ppoints, xaxis._circularCenter, xaxis._circularRect.Width / 2);
                            else
                				C1.Win.C1ChartBase.CFGraphics.DrawLines(g, pen, ppoints);
                        }
                        //draw point symbols
                        if (symbol != null)
                        {
                            // Symbols are clipped to the plot rectangle rather than the circle, so
                            // a symbol at the rim is not cut in half.
                            Region oldRegion = null;
                            oldRegion = new Region(m_plotarea._rect);
                            g.Clip = oldRegion;
                                                
                            bool[] checkedFlags = null;
                            // For stacked groups, symbols appear only at the points the stacker
                            // flags as new.
                            if (stackers != null)
                            {
                                checkedFlags = stackers.getNewPntFlags();
                            }

                            spointsindex = 0;
                            for(;spointsindex < spointslen; spointsindex++)
                            {
                                if (checkedFlags != null && !checkedFlags[spointsindex])
                                    continue;
                                //draw symbol only if the point is in the visible range
                                if (!(hflags[spointsindex]))
                                    symbol.Draw(g, (PointF)ppoints[spointsindex]);
                            }

                            oldRegion.Dispose();
                        }
                    }
                    // The symbol and pen are created per series and disposed at its end.
                    if (symbol != null)
                    {
                        symbol.Dispose();
                        symbol = null;
                    }
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                }
                matrix_cd.Dispose();
            }
            // Clears the symbol clip set above, so later drawing is not limited to the plot
            // rectangle.
            g.ResetClip();
        }
#endregion data

        #endregion instance methods
    }
}
