/*
 * Renders a chart group as a radar chart. Each X position of the group's data gets its own spoke
 * at an equal angular step, and every series is drawn as a closed polygon through its values on
 * those spokes. A series can be filled, and unfilled series can have symbols. Drawing happens with
 * the Graphics clip set to the circle of the X axis, except symbols, which switch to the plot
 * rectangle and then back. DrawData clears the group's _plotCache and, when the plot area is
 * visible, installs a radarCache, which also receives the point list of stacked groups.
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	internal class RadarPlot : c1DataDraw
	{
		public RadarPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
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
        #region data
        /// <summary>
        /// Draws the plot data.
        /// </summary>
        /// <param name="g">A graphics object to use with drawing operations.</param>
        /// <param name="r">A rectangle with an area to draw into.</param>
        public override void DrawData(Graphics g, Rectangle r)
        {
            m_group._plotCache = null;
            if (!m_plotarea.Visible)
                return;

            ChartData data = m_group.ChartData;
            ChartAxis xaxis = _chartarea.AxisX;
            ChartAxis yaxis = _chartarea.AxisY;

            // The ellipse inscribed in _circularRect clips everything drawn below; it is disposed
            // at the end, after the clip is reset.
            Region oldRegion = C1.Win.C1ChartBase.CFGraphics.CreateEllipseRegion(xaxis._circularRect);
            g.Clip = oldRegion;
            radarCache plotCache = new radarCache(m_plotarea, m_group);
            m_group._plotCache = plotCache;

            int chartSeriesCount = data.SeriesList.Count;
            if (chartSeriesCount > 0)
            {
                double x_scale = xaxis.Scaling;
                double y_scale = yaxis.Scaling;
                double x_translation = xaxis.Translation;
                double y_translation = yaxis.Translation;

                MatrixD matrix_cd = getNewMatrixD(x_scale, y_scale, x_translation, y_translation, false);

                double yMax = yaxis.Max;
                double yMin = yaxis.Min;
                bool xReversed = xaxis.Reversed;
                bool yReversed = yaxis.Reversed;

                bool isFilled = m_group.Radar.Filled;
                // barPointList gathers the values of all series by X position. For stacked groups,
                // stackValues runs before the list is both drawn and handed to the cache.
                barPointList pointLists = new barPointList(data); 
                if (m_group.Stacked)
                {
                    pointLists.stackValues();
                    plotCache.setBarPointList(pointLists);
                }

                int pointcount = pointLists.Count;
                // One spoke per X position: a circular maximum of 360 degrees and 6 positions give
                // a step of 60 degrees, converted to radians.
                double radar_step = xaxis._circular._toRadians(xaxis._circularMax / pointcount);
                // Adding PI/2 points spoke 0 straight up, because the conversion below uses y =
                // -r*sin(angle).
                double startrad = xaxis._circular.GetStartRadians() + Math.PI / 2.0;

                // One PointD per X position, reused by every series.
                PointD[] pds = new PointD[pointcount];
                // Series are drawn from last to first, so the first series ends up on top.
                int dataindex = data.SeriesList.Count - 1;
                for(; dataindex >= 0; dataindex--)
                {
                    ChartDataSeries dataseries = data.SeriesList[dataindex];
                    if (dataseries.PointData.Length <= 0)
                        continue;
                    if (dataseries.Display != SeriesDisplayEnum.Show && dataseries.Display != SeriesDisplayEnum.ExcludeHoles)
                        continue;

                    CFPen pen = null;
                    // Filled radars with outlining use the shared outline colour; otherwise the
                    // series line style supplies the pen. Symbols are only created when the radar
                    // is not filled.
                    if (isFilled && _outline)
                    {
                        pen = new CFPen(_outlineColor);
                    }
                    else
                    {
                        pen = dataseries.LineStyle._createCFPen(_chart.m_osBmp);
                    }

                    Brush brush = null;
                    if (isFilled)
                    {
                        brush = new SolidBrush(dataseries.LineStyle.Color);
                    }
                    baseSymbolDraw symbol = null;
                    if (dataseries.SymbolStyle.Shape != SymbolShapeEnum.None && !isFilled)
                    {
                        symbol = new baseSymbolDraw(
                            (C1.Win.C1ChartBase.SymbolShapeEnum)dataseries.SymbolStyle.Shape,
                            dataseries.SymbolStyle.Color,
                            (int)dataseries.SymbolStyle.Size,
                            null);
                    }

                    int pointslen = 0;
                    //prepare/put points
                    int pointsindex = 0;
                    for (; pointsindex < pointcount; pointsindex++)
                    {
                        barPointList.xSpec xs = pointLists._xSpec(pointsindex);
                        barPointList.pSpec ps = xs.getSeriesPSpec(dataindex);
                        // An X position without a value for this series becomes a nopointd
                        // placeholder and is not counted in pointslen.
                        if (ps == null)
                        {
                            pds[pointsindex] = PointD.nopointd;
                            continue;
                        }
                        
                        pds[pointsindex].X = pointsindex * radar_step;
                        // In filled mode, a hole (unless holes are excluded) is placed at the
                        // value that maps to the centre: yMin, or yMax when reversed. The polygon
                        // thus passes through the centre instead of breaking.
                        if (isFilled && dataseries.Display != SeriesDisplayEnum.ExcludeHoles && dataseries.IsHole(ps.yval))
                        {
                            if (yReversed)
                                pds[pointsindex].Y = yMax;
                            else
                                pds[pointsindex].Y = yMin;
                        }
                        else
                        {
                            pds[pointsindex].Y = ps.yval;
                        }

                        pointslen++;
                    }
                    PointD[] pdsnoNaNs = new PointD[pointslen];
                    int k = 0;
                    pointsindex = 0;
                    // Copies the counted points in order; the NaN X test drops the placeholders,
                    // leaving exactly pointslen entries.
                    for (; pointsindex < pointcount; pointsindex++)
                    {
                        if (double.IsNaN(pds[pointsindex].X)) continue;

                        pdsnoNaNs[k].X = pds[pointsindex].X;
                        pdsnoNaNs[k].Y = pds[pointsindex].Y;
                        k++;
                    }

                    // Splits the points into runs at holes, following the series' ExcludeHoles
                    // mode.
                    PointLists plists = new PointLists(data.Hole, pdsnoNaNs, dataseries.Display == SeriesDisplayEnum.ExcludeHoles, false);
                    bool firstHole = false;
                    bool lastHole = false;
                    // fp and lp collect the first and last converted points of the series across
                    // its runs; an fp with NaN X means no run has set it yet.
                    PointD fp = PointD.nopointd;
                    PointD lp = fp;

                    foreach (PointD[] pdsa in plists)
                    {
                        pointslen = pdsa.Length;
                        bool[] hflags = new bool[pointslen];
                        hflags.Initialize();

                        //flags whether scaled values are outside the [ymin, ymax] boundaries of the graph
                        bool flagvalid = false;
                        for (pointsindex = 0; pointsindex < pointslen; pointsindex++)
                        {
                            // The angle is the spoke angle plus the start offset; the radius is Y
                            // measured from yMin, or from yMax when the axis is reversed.
                            double csi0 = pdsa[pointsindex].X + startrad;
                            double csi1;

                            if (yReversed)
                                csi1 = yMax - pdsa[pointsindex].Y;
                            else
                                csi1 = pdsa[pointsindex].Y - yMin;

                            if (flagvalid == false)
                            {
                                if (yReversed)
                                    flagvalid = Math.Abs(pdsa[pointsindex].Y) < yMin;
                                else
                                    flagvalid = Math.Abs(pdsa[pointsindex].Y) > yMax;
                            }
                            bool b;
                            // Unlike flagvalid, which tests absolute values, hflags compares Y
                            // itself with [yMin, yMax] to hide out-of-range symbols.
                            if (!(pdsa[pointsindex].Y > yMax || pdsa[pointsindex].Y < yMin))
                                b = false;
                            else
                                b = true;
                            hflags[pointsindex ] = b;
                            // With start 0, spoke 0 has angle PI/2, so Y=4 and yMin 0 give (0,
                            // -4). A reversed X axis mirrors the X coordinate, so the spokes run
                            // the other way around.
                            pdsa[pointsindex].X = csi1 * Math.Cos(csi0);
                            if (xReversed) 
                                pdsa[pointsindex].X = -pdsa[pointsindex].X;

                            pdsa[pointsindex].Y = -(csi1 * Math.Sin(csi0));
                        }

                        //save first and last points
                        if ((double.IsNaN(fp.X)) && pdsa.Length > 1 && !isFilled)
                        {
                            // Only unfilled series with runs of two or more points record these.
                            // fp keeps the first such run's start, while lp is overwritten by each
                            // such run's end.
                            fp.X = pdsa[0].X;
                            fp.Y = pdsa[0].Y;
                            firstHole = hflags[0];
                        }
                        if (pdsa.Length > 1 && !isFilled)
                        {
                            lp.X = pdsa[pdsa.Length - 1].X;
                            lp.Y = pdsa[pdsa.Length - 1].Y;
                            lastHole = hflags[pdsa.Length - 1];
                        }

                        PointF[] ppoints = matrix_cd.TransformDPointsToFPoints(pdsa);
                        if (ppoints.Length > 1)
                        {
                            // A filled polygon is painted before its outline. With flagvalid set,
                            // the outline is drawn clipped by the plot circle; otherwise it is
                            // drawn as a closed polygon.
                            if (isFilled)
                            {
                                C1.Win.C1ChartBase.CFGraphics.FillPolygon(g, brush, ppoints);
                            }
                            if (pen != null)
                            {
                                if (flagvalid)
                                    C1.Win.C1ChartBase.CFGraphics.DrawLinesClippedByCircle(g, pen, ppoints, xaxis._circularCenter, xaxis._circularRect.Width / 2, true);
                                else
                                    C1.Win.C1ChartBase.CFGraphics.DrawPolygon(g, pen, ppoints);
                            }
                        }

                        //draw point symbols
                        if (symbol != null)
                        {
                            // Symbols use the plot rectangle as their clip, and the circular clip
                            // is put back afterwards for the following runs and series.
                            Region symbolRegion = new Region(m_plotarea._rect);
                            g.Clip = symbolRegion;

                            for (pointsindex = 0; pointsindex < ppoints.Length; pointsindex++)
                            {
                                //draw symbol only if the point is in the visible range
                                if (!(hflags[pointsindex]))
                                    symbol.Draw(g, ppoints[pointsindex]);
                            }

                            //restore old clip for maintaining circular area
                            g.Clip = oldRegion;
                            symbolRegion.Dispose();
                        }
                    }

                    //draw firstpoint and lastpoints
                    if (!isFilled && !double.IsNaN(fp.X) && !fp.Equals(lp))
                    {
                        // When the series' first and last points differ, symbols are drawn at both
                        // again, each skipped if its point was out of range.
                        PointF fpf = matrix_cd.TransformDPointToFPoint(fp);
                        PointF lpf = matrix_cd.TransformDPointToFPoint(lp);

                        if (symbol != null)
                        {
                            Region symbolRegion = new Region(m_plotarea._rect);
                            g.Clip = symbolRegion;

                            if (firstHole == false)
                                symbol.Draw(g, fpf);
                            if (lastHole == false)
                                symbol.Draw(g, lpf);

                            //restore old clip for maintaining circular area
                            g.Clip = oldRegion;
                            symbolRegion.Dispose();
                        }
                    }

                    if (symbol != null)
                    {
                        symbol.Dispose();
                        symbol = null;
                    }
                    // Both branches above assign pen, so it is disposed without a null check.
                    pen.Dispose();
                }

                matrix_cd.Dispose();
            }
            //restore old clip
            g.ResetClip();
            oldRegion.Dispose();
        }
		#endregion data
		
		#endregion instance methods
    }
}
