/*
 * Plots a waveform as curve 0 and a marker path as curve 1 on a ZedGraph control, with
 * single-character text labels added as separate graph objects. The constructor sets fixed
 * starting axes. Callers then set the X range with UpdateDuration, fit the Y range with
 * UpdateScale, and append samples with an UpdateValue overload. DrawLine and AddAnnotation extend
 * the marker curve, and Clear empties both curves and all labels. UpdateValue, UpdateScale and the
 * single-mark AddAnnotation do not call Invalidate, so their changes appear only at the next
 * repaint.
 */
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;
namespace LanviRio
{
    class Graph:ZedGraphControl
    {
        public Graph()
        {
            ZedGraph.GraphPane GP = this.GraphPane;
            this.ScrollGrace = 0;
            this.ScrollMaxX = 0;
            this.ScrollMaxY = 0;
            this.ScrollMaxY2 = 0;
            this.ScrollMinX = 0;
            this.ScrollMinY = 0;
            this.ScrollMinY2 = 0;
            // Every method reaches this curve as CurveList[0], so it must be the first curve
            // added.
            GP.AddCurve("", new PointPairList(), Color.Blue, SymbolType.None);//真实曲线对象
            // Every marker method appends here through CurveList[1]. Because it is one connected
            // line, each new point joins the last point added before it.
            GP.AddCurve("", new PointPairList(), Color.Red, SymbolType.None); //标注线对象

            GP.Title.FontSpec.IsBold = true;
            GP.Title.FontSpec.Size = 22;

            GP.YAxis.Title.FontSpec.Size = 18;
            GP.YAxis.Title.FontSpec.IsAntiAlias = true;
            GP.YAxis.Title.Text = "Amplitude (mV)";

            GP.YAxis.Scale.FontSpec.Size = 18;
            // This Y range holds only until the first UpdateScale call replaces it.
            GP.YAxis.Scale.Max = 4;
            GP.YAxis.Scale.MajorStep = 1;
            GP.YAxis.Scale.MinorStep = 0.5;
            GP.YAxis.MajorGrid.IsVisible = true;
            GP.YAxis.MajorGrid.DashOff = 0;
            GP.YAxis.MajorGrid.DashOn = 10;
            GP.YAxis.MajorGrid.Color = Color.Pink;

            GP.XAxis.Title.FontSpec.Size = 20;
            GP.XAxis.Scale.FontSpec.Size = 17;

            // The initial X range uses a major step of 1 and a minor step of 0.2. UpdateDuration
            // later replaces both steps with fractions of the new span.
            double max_X = 5.0;
            GP.XAxis.Scale.Max = max_X;
            GP.XAxis.Scale.MajorStep = 1;
            GP.XAxis.Scale.MinorStep = 0.2;
            GP.XAxis.MinorGrid.IsVisible = true;
            GP.XAxis.MinorGrid.DashOff = 1;
            GP.XAxis.MinorGrid.DashOn = 5;
            GP.XAxis.MinorGrid.Color = Color.Pink;
            GP.XAxis.MajorGrid.IsVisible = true;
            GP.XAxis.MajorGrid.DashOff = 0;
            GP.XAxis.MajorGrid.DashOn = 10;
            GP.XAxis.MajorGrid.Color = Color.Pink;
        }
        /// <summary>
        /// The X span is split into five major divisions, each halved for the minor grid. For
        /// example, min 0 and max 10 give a major step of 2 and a minor step of 1. With clean set,
        /// both curves are emptied, but text labels in GraphObjList stay in place.
        /// </summary>
        public void UpdateDuration(double min,double max, bool clean = true)
        {
            ZedGraph.Axis XAxis = this.GraphPane.XAxis;
            XAxis.Scale.Max = max;
            XAxis.Scale.Min = min;
            XAxis.Scale.MajorStep = (max-min) / 5;
            XAxis.Scale.MinorStep = XAxis.Scale.MajorStep / 2;

            if (clean)
            {
                this.GraphPane.CurveList[0].Clear();
                this.GraphPane.CurveList[1].Clear();
            }
            this.Invalidate();
        }

        public void UpdateScale(double min, double max)
        {
            ZedGraph.Axis YAxis = this.GraphPane.YAxis;
            // Keeps the current scale when the new range lies strictly inside it and the current
            // span is less than twice the new one. For example, a current range of -2..2 (span 4)
            // with data -1.5..1.5 (span 3) gives 4/3 < 2, so the scale stays. Data -0.5..0.5 gives
            // 4/1 = 4, so it is rescaled. The min != max test keeps the division from dividing by
            // zero.
            if (YAxis.Scale.Max > max && YAxis.Scale.Min<min && (min!=max) && (YAxis.Scale.Max - YAxis.Scale.Min) / (max - min) < 2) return;

            double minVal, maxVal;
            minVal = maxVal = 0;
            // Data that crosses zero gets a range symmetric about zero, sized from the larger
            // magnitude times 1.2 and cut to two decimals toward zero. For example, max 1.234 and
            // min -0.5 give 1.4808, then 148, so the range is -1.48..1.48.
            if (min < 0 && max > 0)
            {
                if (max > -min)
                {
                    maxVal = (int)(max * 1.2 * 100) / 100.0;
                    minVal = -maxVal;
                }
                else
                {
                    minVal = (int)(min * 1.2 * 100) / 100.0;
                    maxVal = -minVal;
                }
            }
            else if (min == max)
            {
                maxVal = max + 2;
                minVal = max - 2;
            }
            else
            {
                // Otherwise a third of the span is added on each side. For example, min 1 and max
                // 4 give off = 3 and a range of 0..5. The (int) cast cuts toward zero, so a
                // negative bound moves slightly toward zero.
                double off = max - min;
                minVal = (int)((min - off / 3) * 100) / 100.0;
                maxVal = (int)((max + off / 3) * 100) / 100.0;
            }

            YAxis.Scale.Max = maxVal;
            YAxis.Scale.Min = minVal;
            // Four major divisions, each halved for the minor grid.
            YAxis.Scale.MajorStep = (maxVal - minVal) / 4;
            YAxis.Scale.MinorStep = YAxis.Scale.MajorStep / 2;
        }

        /// <summary>
        /// Appends length samples from row channelIdx, starting at tMin and spaced cycle apart.
        /// Existing points are kept, so clear first through UpdateDuration or Clear to avoid
        /// joining onto an older trace.
        /// </summary>
        public void UpdateValue(double[,] array, int channelIdx, int length, double tMin, double cycle)
        {
            double time = tMin;
            for (int i = 0; i < length; i++)
            {
                this.GraphPane.CurveList[0].AddPoint(time, array[channelIdx,i]);
                time += cycle;
            }
        }
        /// <summary>
        /// Same as the two-dimensional overload, except that time always starts at 0.
        /// </summary>
        public void UpdateValue(int[] array, int length, double cycle)
        {
            double time = 0;
            for (int i = 0; i < length; i++)
            {
                this.GraphPane.CurveList[0].AddPoint(time, (double)array[i]);
                time += cycle;
            }
        }
        public void UpdateValue(short[] array, int length, double cycle)
        {
            ZedGraph.Axis XAxis = this.GraphPane.XAxis;
            double time = 0;
            // Also stops once time reaches the current X maximum, so samples past the visible
            // range are not added. For example, with cycle 0.01 and a maximum of 5, about 500
            // points are added.
            for (int i = 0; i < length && time < XAxis.Scale.Max; i++, time += cycle)
            {
                this.GraphPane.CurveList[0].AddPoint(time, (double)array[i]);
            }
        }

        /// <summary>
        /// Draws a horizontal segment at Y from startX to the X maximum as it stands now, so call
        /// this after UpdateDuration. The segment is joined to any earlier marker point.
        /// </summary>
        public void DrawLine(double Y, double startX)
        {
            this.GraphPane.CurveList[1].AddPoint(startX, Y);

            ZedGraph.Axis XAxis = this.GraphPane.XAxis;
            this.GraphPane.CurveList[1].AddPoint(XAxis.Scale.Max, Y);

            this.Invalidate();
        }

        /// <summary>
        /// Places the character at time t on the top edge of the plot, above it when Up is set and
        /// hanging below it otherwise. A vertical stroke goes min, max, min, so the marker path
        /// returns to the bottom edge, and links to the next mark run along that edge. Uses the Y
        /// scale as it is now.
        /// </summary>
        public void AddAnnotation(double t,char a,bool Up)
        {
            double max = this.GraphPane.YAxis.Scale.Max;
            double min = this.GraphPane.YAxis.Scale.Min;
            TextObj os;
            if (Up)
            {
                os = new TextObj(new string(a, 1), t, max, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
            }
            else
            { 
                os = new TextObj(new string(a, 1), t, max, CoordType.AxisXYScale, AlignH.Center, AlignV.Top);
            }
            os.FontSpec.Size = 22;
            os.FontSpec.FontColor = Color.Red;
            os.FontSpec.Border.Color = Color.Red;
            this.GraphPane.GraphObjList.Add(os);

            this.GraphPane.CurveList[1].AddPoint(t,min);
            this.GraphPane.CurveList[1].AddPoint(t, max);
            this.GraphPane.CurveList[1].AddPoint(t, min);
        }
        public void AddAnnotation(double t1, char a1, double t2, char a2)
        {
            double max = this.GraphPane.YAxis.Scale.Max;
            double min = this.GraphPane.YAxis.Scale.Min;
            TextObj os;
            os = new TextObj(new string(a1, 1), t1, max, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
            os.FontSpec.Size = 22;
            os.FontSpec.FontColor = Color.Red;
            os.FontSpec.Border.Color = Color.Red;
            this.GraphPane.GraphObjList.Add(os);
            os = new TextObj(new string(a2, 1), t2, max, CoordType.AxisXYScale, AlignH.Center, AlignV.Top);
            os.FontSpec.Size = 22;
            os.FontSpec.FontColor = Color.Red;
            os.FontSpec.Border.Color = Color.Red;
            this.GraphPane.GraphObjList.Add(os);
            // Strokes are added in ascending time order so the path moves forward along the bottom
            // edge. When both times are equal, a single stroke is drawn and the two labels share
            // one x position, one above and one below the top edge.
            if (t1 < t2)
            {
                this.GraphPane.CurveList[1].AddPoint(t1, min);
                this.GraphPane.CurveList[1].AddPoint(t1, max);
                this.GraphPane.CurveList[1].AddPoint(t1, min);

                this.GraphPane.CurveList[1].AddPoint(t2, min);
                this.GraphPane.CurveList[1].AddPoint(t2, max);
                this.GraphPane.CurveList[1].AddPoint(t2, min);
            }
            else if (t1 > t2)
            {
                this.GraphPane.CurveList[1].AddPoint(t2, min);
                this.GraphPane.CurveList[1].AddPoint(t2, max);
                this.GraphPane.CurveList[1].AddPoint(t2, min);

                this.GraphPane.CurveList[1].AddPoint(t1, min);
                this.GraphPane.CurveList[1].AddPoint(t1, max);
                this.GraphPane.CurveList[1].AddPoint(t1, min);
            }
            else
            {
                this.GraphPane.CurveList[1].AddPoint(t1, min);
                this.GraphPane.CurveList[1].AddPoint(t1, max);
                this.GraphPane.CurveList[1].AddPoint(t1, min);
            }
            this.Invalidate();
        }
        /// <summary>
        /// Empties both curves and removes every text label, then repaints.
        /// </summary>
        public void Clear()
        {
            this.GraphPane.CurveList[0].Clear();
            this.GraphPane.CurveList[1].Clear();
            this.GraphPane.GraphObjList.Clear();
            this.Invalidate();
        }
    }
}
