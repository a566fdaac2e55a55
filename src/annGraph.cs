/*
 * Draws one channel of a sampled signal with reference and test annotations on a ZedGraph chart,
 * and lets the user switch the x axis between clock time and sample index. In time mode x is
 * stored in days (seconds divided by 86400) because the axis is a Date axis. In index mode x holds
 * whole sample numbers, and the link handler converts every curve point and annotation label
 * between the two. Label heights and x positions are read from the y scale and frequency when each
 * annotation is added, and Clear returns the chart to time mode, so later wave, window and
 * annotation calls, which all produce day-based x, line up. Each AddAnnotation method walks the
 * reference and test lists together, draws ordinary entries as they pass, holds back the ones at
 * the highlighted event, and draws those last in red with their own labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ZedGraph;

namespace LanviRio {
    public partial class annGraph : ZedGraphControl {
        /// <summary>
        /// Divisor of the y span. Reference labels sit one tenth of the span below the top, and
        /// SetScale adds two tenths as headroom so both label rows clear the waveform.
        /// </summary>
        const double _UpLabelFactor = 10;

        /// <summary>
        /// Date-axis tick format that shows minutes, seconds and milliseconds but no hours, so a
        /// point at 1:02:03 reads 02:03.000.
        /// </summary>
        const string TIME_FORMAT = "mm:ss.fff";

        /// <summary>
        /// The unit button shows the unit it would switch to: _UNIT_INDEX while the axis shows
        /// time, and _UNIT_TIME while it shows sample index. IsSampleIndex and Clear rely on this.
        /// </summary>
        const string _UNIT_TIME = "Absolute Time";
        const string _UNIT_INDEX = "Sample Index";
        const string _UNZOOM = "Undo All Zoom/Pan";

        const string _AXIS_TIME = "Time (MM:SS.sss)";
        /// <summary>
        /// SetFreq fills {0} with the whole-number rate; for example, 360.5 gives "Sample Index
        /// (360Hz)".
        /// </summary>
        const string _AXIS_INDEX = "Sample Index ({0}Hz)";
        /// <summary>
        /// Built only by SetFreq and stays null until then; the index-mode axis title is taken from
        /// it.
        /// </summary>
        string _axis_index;

        /// <summary>
        /// Ordinary reference and test annotations, plus the critical ones for the highlighted
        /// event, which are drawn in red on the thicker line curve.
        /// </summary>
        enum AnnType { REF_ANN, TST_ANN, CRITICAL_REF, CRITICAL_TST }
        /// <summary>
        /// Indexes into GraphPane.CurveList, so the order must match the three AddCurve calls in
        /// the constructor.
        /// </summary>
        enum CurveType { WAVE_CURVE, ANN_LINE, CRITICAL_LINE }

        Color _WaveColor = Color.Blue;
        Color _AnnLineColor = Color.Black;
        Color _CriticalColor = Color.Red;
        Color _RefAnnColor = Color.Blue;
        Color _TstAnnColor = Color.Green;

        /// <summary>
        /// Selects how a critical label is rewritten: NONE keeps the plain label, BEGIN yields "{a
        /// as x" and END yields "a as x".
        /// </summary>
        enum InAFType { NONE, BEGIN, END }
        /// <summary>
        /// Samples per second, used in every sample-to-seconds conversion; stays 360 until SetFreq
        /// is called.
        /// </summary>
        double _freq = 360;

        /// <summary>
        /// Text objects that act as buttons, plus the cursor readout. They are kept in fields so
        /// Clear can keep them and the unit conversion can skip them.
        /// </summary>
        TextObj _unitBtn;
        TextObj _unzoomBtn;
        TextObj _infoTxt;

        public annGraph() {
            InitializeComponent();

            this.ScrollGrace = 0;
            this.ScrollMaxX = 0;
            this.ScrollMaxY = 0;
            this.ScrollMaxY2 = 0;
            this.ScrollMinX = 0;
            this.ScrollMinY = 0;
            this.ScrollMinY2 = 0;

            GraphPane gp = this.GraphPane;

            // Fixed order: wave, ordinary annotation markers, then critical markers at 3 px wide.
            // Clear empties these curves but never removes them, so CurveType indexes stay valid.
            gp.AddCurve("", new PointPairList(), _WaveColor, SymbolType.None);
            gp.AddCurve("", new PointPairList(), _AnnLineColor, SymbolType.None);
            gp.AddCurve("", new PointPairList(), _CriticalColor, SymbolType.None).Line.Width = 3;

            gp.Title.FontSpec.IsBold = true;
            gp.Title.FontSpec.Size = 22;

            YAxis ya = gp.YAxis;
            ya.Title.FontSpec.Size = 18;
            ya.Title.FontSpec.IsAntiAlias = true;
            ya.Title.Text = "Amplitude (mV)";
            ya.Scale.FontSpec.Size = 18;

            ya.MajorGrid.IsVisible = true;
            ya.MajorGrid.DashOff = 0;
            ya.MajorGrid.DashOn = 10;
            ya.MajorGrid.Color = Color.Pink;
            ya.MinorGrid.IsVisible = true;
            ya.MinorGrid.DashOff = 1;
            ya.MinorGrid.DashOn = 5;
            ya.MinorGrid.Color = Color.Pink;

            gp.XAxis.Title.FontSpec.Size = 20;
            gp.XAxis.Scale.FontSpec.Size = 17;
            XAxis xa = this.GraphPane.XAxis;
            xa.Title.Text = _AXIS_TIME;
            // A Date axis reads x as days, so every x written in time mode is seconds divided by
            // 86400. Turning MagAuto off keeps the tick labels free of a magnitude factor.
            xa.Type = AxisType.Date;
            xa.Scale.Format = TIME_FORMAT;
            xa.Scale.MagAuto = false;
            xa.MajorGrid.IsVisible = true;
            xa.MajorGrid.DashOff = 0;
            xa.MajorGrid.Color = Color.Pink;
            xa.MinorGrid.IsVisible = true;
            xa.MinorGrid.DashOff = 1;
            xa.MinorGrid.DashOn = 5;
            xa.MinorGrid.Color = Color.Pink;

            //右鍵選單
            ContextMenuStrip = null;

            // Vertical zoom and pan are off, so only x moves. Right drag zooms and left drag pans,
            // with no modifier key, and clearing the context menu leaves the right button free for
            // zooming. With LinkModifierKeys set to None, a plain click fires LinkEvent.
            IsEnableVZoom = false;
            ZoomButtons = MouseButtons.Right;
            ZoomButtons2 = MouseButtons.None;
            ZoomModifierKeys = Keys.None;

            IsEnableVPan = false;
            PanButtons = MouseButtons.Left;
            PanButtons2 = MouseButtons.None;
            PanModifierKeys = Keys.None;
            LinkModifierKeys = Keys.None;

            LinkEvent += AnnGraph_LinkEvent;

            TextObj bt;
            double x, y;

            x = 0;
            y = 0.0;
            // Pane-fraction (0,0) is the top-left corner. The button starts as _UNIT_INDEX because
            // the axis begins in time mode. The link only makes the object clickable; the handler
            // decides what to do from the text.
            bt = new TextObj(_UNIT_INDEX, x, y, CoordType.PaneFraction, AlignH.Left, AlignV.Top);
            bt.Link = new Link("Unit", "", "");
            bt.Link.IsEnabled = true;
            bt.FontSpec.Size = 22;
            bt.FontSpec.FontColor = Color.Black;
            bt.FontSpec.Border.Color = Color.Black;
            bt.FontSpec.Fill = new Fill(Color.Pink);
            this.GraphPane.GraphObjList.Add(bt);
            _unitBtn = bt;

            x = 1;
            // Pane-fraction x of 1 with right alignment pins the unzoom button to the top-right
            // corner.
            bt = new TextObj(_UNZOOM, x, y, CoordType.PaneFraction, AlignH.Right, AlignV.Top);
            bt.Link = new Link("Unzoom", "", "");
            bt.Link.IsEnabled = true;
            bt.FontSpec.Size = 22;
            bt.FontSpec.FontColor = Color.Black;
            bt.FontSpec.Border.Color = Color.Black;
            bt.FontSpec.Fill = new Fill(Color.Pink);
            this.GraphPane.GraphObjList.Add(bt);
            _unzoomBtn = bt;

            x = 0.3;
            // Cursor readout filled by the mouse-move handler; it has no link, so clicking it does
            // nothing.
            bt = new TextObj("", x, y, CoordType.PaneFraction, AlignH.Center, AlignV.Top);
            bt.FontSpec.Size = 22;
            bt.FontSpec.FontColor = Color.Black;
            this.GraphPane.GraphObjList.Add(bt);
            _infoTxt = bt;

            MouseMoveEvent += AnnGraph_MouseMoveEvent;
        }

        /// <summary>
        /// Only points and labels added after this call use the new rate; points already drawn keep
        /// the x values computed with the old one.
        /// </summary>
        public void SetFreq(double freq) {
            _freq = freq;
            _axis_index = string.Format(_AXIS_INDEX, (int)freq);
        }

        /// <summary>
        /// Picks the y range from the data's min and max, truncating each bound toward zero to two
        /// decimals. A range that crosses zero becomes symmetric at 1.2 times the larger magnitude,
        /// a flat signal gets ±2, and otherwise a third of the span is added on each side. Example:
        /// min -1 and max 2 give ±2.4, a major step of 1.2, a minor step of 0.6 and an axis max of
        /// 2.4 + 4.8/10*2 = 3.36.
        /// </summary>
        public void SetScale(double min, double max) {
            Axis axis = GraphPane.YAxis;
            double yMin = 0;
            double yMax = 0;
            if (min < 0 && max > 0) {
                if (max > -min) {
                    yMax = ((int)(max * 1.2 * 100)) / 100.0;
                    yMin = -yMax;
                }
                else {
                    yMin = ((int)(min * 1.2 * 100)) / 100.0;
                    yMax = -yMin;
                }
            }
            else if (min == max) {
                yMax = max + 2;
                yMin = max - 2;
            }
            else {
                // Reached when the range does not strictly cross zero; for example, min 1 and max
                // 4 give a span of 3, yMin 0 and yMax 5.
                double center_to_minmax = (max - min);
                yMin = ((int)((min - center_to_minmax / 3) * 100)) / 100.0;
                yMax = ((int)((max + center_to_minmax / 3) * 100)) / 100.0;
            }
            axis.Scale.MajorStep = (yMax - yMin) / 4;
            axis.Scale.MinorStep = axis.Scale.MajorStep / 2;
            // The extra two tenths above yMax hold the test label row at the top and the reference
            // row below it. _addAnnotation reads Max and Min when it runs, so this must be called
            // before any annotations are added.
            axis.Scale.Max = yMax + (yMax - yMin) / _UpLabelFactor * 2;
            axis.Scale.Min = yMin;
        }

        /// <summary>
        /// Merges the two lists by time, emitting each reference entry before the first test entry
        /// at the same or a later time, so ascending lists give the shared marker curve points in x
        /// order. Entries whose time equals refIdx or tstIdx are not drawn here; their oriAnn is
        /// kept, with the last match winning. The critical pair is drawn last with refLabel and
        /// tstLabel; if nothing matched, ori stays '\0' and the label carries no bracketed
        /// original.
        /// </summary>
        public void AddAnnotationBxb(List<rr> refList, List<rr> tstList, int refIdx, int tstIdx, char refLabel, char tstLabel) {
            char refOri = '\0', tstOri = '\0';

            int rh = 0, th = 0;

            while (th < tstList.Count) {
                // Reference entries at or before the current test time are consumed first, so ties
                // go to the reference side.
                while (rh < refList.Count && tstList[th].time >= refList[rh].time) {
                    if (refIdx != refList[rh].time) {
                        _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                    }
                    else {
                        refOri = refList[rh].oriAnn;
                    }
                    rh++;
                }

                if (tstIdx == tstList[th].time) {
                    tstOri = tstList[th].oriAnn;
                }
                else {
                    _addAnnotation(tstList[th].time, tstList[th].label, tstList[th].oriAnn, AnnType.TST_ANN);
                }
                th++;
            }

            // Reference entries after the last test entry; when tstList is empty, this loop
            // handles every reference entry.
            for (; rh < refList.Count; rh++) {
                if (refIdx != refList[rh].time) {
                    _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                }
                else {
                    refOri = refList[rh].oriAnn;
                }
            }

            _addAnnotation(refIdx, refLabel, refOri, AnnType.CRITICAL_REF);
            _addAnnotation(tstIdx, tstLabel, tstOri, AnnType.CRITICAL_TST);
        }

        /// <summary>
        /// isSensitive decides which of the run's two time/label arrays marks the reference side
        /// and which marks the test side. Entries whose time matches a key in their side's array
        /// are held back, and their oriAnn is saved at the first matching key's index; all other
        /// entries are drawn as ordinary annotations. The held-back times are then drawn in red
        /// using the array labels.
        /// </summary>
        public void AddAnnotationRxr(List<rr> refList, List<rr> tstList, rxr_run irxr, bool isSensitive, bool isSVEB) {
            KeyValuePair<int, char>[] ann2annW2Base = isSensitive ? irxr.timeLabelArrayA : irxr.timeLabelArrayB;
            KeyValuePair<int, char>[] annW2annW2Base = isSensitive ? irxr.timeLabelArrayB : irxr.timeLabelArrayA;

            // Parallel to the arrays: slot j keeps the original annotation found at entry j's
            // time, or '\0' if none was found.
            char[] ann2annW2BaseOri = new char[ann2annW2Base.Length];
            char[] annW2annW2BaseOri = new char[annW2annW2Base.Length];

            int j;
            int rh = 0, th = 0;

            while (th < tstList.Count) {
                while (rh < refList.Count && tstList[th].time >= refList[rh].time) {
                    for (j = 0; j < ann2annW2Base.Length; j++) {
                        if (refList[rh].time == ann2annW2Base[j].Key) {
                            ann2annW2BaseOri[j] = refList[rh].oriAnn;
                            break;
                        }
                    }
                    // j equals Length only when no key matched, so the entry is drawn as an
                    // ordinary annotation.
                    if (j == ann2annW2Base.Length) {
                        _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                    }
                    rh++;
                }

                for (j = 0; j < annW2annW2Base.Length; j++) {
                    if (tstList[th].time == annW2annW2Base[j].Key) {
                        annW2annW2BaseOri[j] = tstList[th].oriAnn;
                        break;
                    }
                }
                if (j == annW2annW2Base.Length) {
                    _addAnnotation(tstList[th].time, tstList[th].label, tstList[th].oriAnn, AnnType.TST_ANN);
                }
                th++;
            }

            for (; rh < refList.Count; rh++) {
                for (j = 0; j < ann2annW2Base.Length; j++) {
                    if (refList[rh].time == ann2annW2Base[j].Key) {
                        ann2annW2BaseOri[j] = refList[rh].oriAnn;
                        break;
                    }
                }
                if (j == ann2annW2Base.Length) {
                    _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                }
            }

            for (j = 0; j < ann2annW2Base.Length; j++) {
                KeyValuePair<int, char> vp = ann2annW2Base[j];
                char inAF = '\0';
                InAFType inAFT = InAFType.NONE;
                // For SVEB, a reference label other than S, { or } is rewritten: N becomes "{N as
                // S", and any other label, such as V, becomes "V as }". Otherwise, any label other
                // than V, F, [ or ] becomes, for example, "N as ]".
                if (isSVEB) {
                    if (vp.Value != 'S' && vp.Value != '{' && vp.Value != '}') {
                        if (vp.Value == 'N') {
                            inAFT = InAFType.BEGIN;
                            inAF = 'S';
                        }
                        else {
                            inAFT = InAFType.END;
                            inAF = '}';
                        }
                    }
                }
                else {
                    if (vp.Value != 'V' && vp.Value != 'F' && vp.Value != '[' && vp.Value != ']') {
                        inAFT = InAFType.END;
                        inAF = ']';
                    }
                }
                _addAnnotation(vp.Key, vp.Value, ann2annW2BaseOri[j], AnnType.CRITICAL_REF, inAFT, inAF);
            }
            // Applies the same rules on the test side, checked against the lowercase letters.
            for (j = 0; j < annW2annW2Base.Length; j++) {
                KeyValuePair<int, char> vp = annW2annW2Base[j];
                char inAF = '\0';
                InAFType inAFT = InAFType.NONE;
                if (isSVEB) {
                    if (vp.Value != 's' && vp.Value != '{' && vp.Value != '}') {
                        if (vp.Value == 'n') {
                            inAFT = InAFType.BEGIN;
                            inAF = 's';
                        }
                        else {
                            inAFT = InAFType.END;
                            inAF = '}';
                        }
                    }
                }
                else {
                    if (vp.Value != 'v' && vp.Value != 'f' && vp.Value != '[' && vp.Value != ']') {
                        inAFT = InAFType.END;
                        inAF = ']';
                    }
                }
                _addAnnotation(vp.Key, vp.Value, annW2annW2BaseOri[j], AnnType.CRITICAL_TST, inAFT, inAF);
            }
        }

        /// <summary>
        /// One side holds a single episode (startTime1 to endTime1), and the other holds the
        /// epic2List episodes as (begin, end) pairs. With isSensitive the single episode is on the
        /// reference side; otherwise it is on the test side. Entries at any boundary time are held
        /// back with their oriAnn saved, the rest are drawn normally, and the boundaries are drawn
        /// as { } when isAF is set and [ ] otherwise.
        /// </summary>
        public void AddAnnotationEpic(List<rr> refList, List<rr> tstList, epic_run iepic, bool isSensitive, bool isAF) {
            int refStart = 0, refEnd = 0;
            int tstStart = 0, tstEnd = 0;
            KeyValuePair<int, int>[] pairRef = null, pairTst = null;
            char refStartOri = '\0'; char refEndOri = '\0';
            char tstStartOri = '\0'; char tstEndOri = '\0';
            char[] pairRefOriB = null, pairRefOriE = null;
            char[] pairTstOriB = null, pairTstOriE = null;

            if (isSensitive) {
                refStart = iepic.startTime1;
                refEnd = iepic.endTime1;
                pairTst = new KeyValuePair<int, int>[iepic.epic2List.Count];
                pairTstOriB = new char[iepic.epic2List.Count];
                pairTstOriE = new char[iepic.epic2List.Count];
                for (int i = 0; i < iepic.epic2List.Count; i++) {
                    pairTst[i] = iepic.epic2List[i];
                }
            }
            else {
                tstStart = iepic.startTime1;
                tstEnd = iepic.endTime1;
                pairRef = new KeyValuePair<int, int>[iepic.epic2List.Count];
                pairRefOriB = new char[iepic.epic2List.Count];
                pairRefOriE = new char[iepic.epic2List.Count];
                for (int i = 0; i < iepic.epic2List.Count; i++) {
                    pairRef[i] = iepic.epic2List[i];
                }
            }

            int rh = 0, th = 0;

            while (th < tstList.Count) {
                while (rh < refList.Count && tstList[th].time >= refList[rh].time) {
                    // refEnd is set only in the sensitive branch, so a nonzero value selects the
                    // single-episode path for references; this relies on endTime1 being nonzero.
                    if (refEnd != 0) { //v
                        if (refList[rh].time == refStart) {
                            refStartOri = refList[rh].oriAnn;
                        }
                        else if (refList[rh].time == refEnd) {
                            refEndOri = refList[rh].oriAnn;
                        }
                        else {
                            _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                        }
                    }
                    else {
                        int i;
                        // The first pair whose begin or end equals the time takes the oriAnn, and
                        // within each pair begin is checked before end.
                        for (i = 0; i < pairRef.Length; i++) {
                            if (refList[rh].time == pairRef[i].Key) {
                                pairRefOriB[i] = refList[rh].oriAnn;
                                break;
                            }
                            if (refList[rh].time == pairRef[i].Value) {
                                pairRefOriE[i] = refList[rh].oriAnn;
                                break;
                            }
                        }
                        if (i == pairRef.Length) {
                            _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                        }
                    }
                    rh++;
                }

                // Mirrors the reference logic: tstEnd is nonzero only when isSensitive is false.
                if (tstEnd != 0) {
                    if (tstList[th].time == tstStart) {
                        tstStartOri = tstList[th].oriAnn;
                    }
                    else if (tstList[th].time == tstEnd) {
                        tstEndOri = tstList[th].oriAnn;
                    }
                    else {
                        _addAnnotation(tstList[th].time, tstList[th].label, tstList[th].oriAnn, AnnType.TST_ANN);
                    }
                }
                else {
                    int i;
                    for (i = 0; i < pairTst.Length; i++) {
                        if (tstList[th].time == pairTst[i].Key) {
                            pairTstOriB[i] = tstList[th].oriAnn;
                            break;
                        }
                        if (tstList[th].time == pairTst[i].Value) {
                            pairTstOriE[i] = tstList[th].oriAnn;
                            break;
                        }
                    }
                    if (i == pairTst.Length) {
                        _addAnnotation(tstList[th].time, tstList[th].label, tstList[th].oriAnn, AnnType.TST_ANN);
                    }
                }
                th++;
            }

            for (; rh < refList.Count; rh++) {
                if (refEnd != 0) { //v
                    if (refList[rh].time == refStart) {
                        refStartOri = refList[rh].oriAnn;
                    }
                    else if (refList[rh].time == refEnd) {
                        refEndOri = refList[rh].oriAnn;
                    }
                    else {
                        _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                    }
                }
                else {
                    int i;
                    for (i = 0; i < pairRef.Length; i++) {
                        if (refList[rh].time == pairRef[i].Key) {
                            pairRefOriB[i] = refList[rh].oriAnn;
                            break;
                        }
                        if (refList[rh].time == pairRef[i].Value) {
                            pairRefOriE[i] = refList[rh].oriAnn;
                            break;
                        }
                    }
                    if (i == pairRef.Length) {
                        _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                    }
                }
            }

            // Pair slots with no matching entry still hold '\0', so those boundary labels show
            // only the bracket.
            if (refEnd != 0) { //v
                _addAnnotation(refStart, isAF ? '{' : '[', refStartOri, AnnType.CRITICAL_REF);
                _addAnnotation(refEnd, isAF ? '}' : ']', refEndOri, AnnType.CRITICAL_REF);
                for (int i = 0; i < pairTst.Length; i++) {
                    _addAnnotation(pairTst[i].Key, isAF ? '{' : '[', pairTstOriB[i], AnnType.CRITICAL_TST);
                    _addAnnotation(pairTst[i].Value, isAF ? '}' : ']', pairTstOriE[i], AnnType.CRITICAL_TST);
                }
            }
            else {
                _addAnnotation(tstStart, isAF ? '{' : '[', tstStartOri, AnnType.CRITICAL_TST);
                _addAnnotation(tstEnd, isAF ? '}' : ']', tstEndOri, AnnType.CRITICAL_TST);
                for (int i = 0; i < pairRef.Length; i++) {
                    _addAnnotation(pairRef[i].Key, isAF ? '{' : '[', pairRefOriB[i], AnnType.CRITICAL_REF);
                    _addAnnotation(pairRef[i].Value, isAF ? '}' : ']', pairRefOriE[i], AnnType.CRITICAL_REF);
                }
            }
        }

        /// <summary>
        /// Every reference entry is drawn normally. Test entries at the period's start or end, or
        /// at any UList time, are held back with their oriAnn saved. The period is then drawn in
        /// red as '&lt;' at the start, 'u' at each UList time strictly inside, and '&gt;' at the
        /// end.
        /// </summary>
        public void AddAnnotationShutdown(List<rr> refList, List<rr> tstList, shutdown_period ishutdown) {
            char startOri = '\0', endOri = '\0';
            char[] tstUOri = null;

            if (ishutdown.UList != null) {
                tstUOri = new char[ishutdown.UList.Count];
            }
            int rh = 0, th = 0;

            while (th < tstList.Count) {
                while (rh < refList.Count && tstList[th].time >= refList[rh].time) {
                    _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
                    rh++;
                }

                // Start and end are checked before UList, so a test entry at either time never
                // fills a tstUOri slot.
                if (ishutdown.startTime == tstList[th].time) {
                    startOri = tstList[th].oriAnn;
                }
                else if (ishutdown.endTime == tstList[th].time) {
                    endOri = tstList[th].oriAnn;
                }
                else {
                    bool isU = false;
                    if (ishutdown.UList != null) {
                        int i;
                        for (i = 0; i < ishutdown.UList.Count; i++) {
                            if (tstList[th].time == ishutdown.UList[i]) {
                                tstUOri[i] = tstList[th].oriAnn;
                                break;
                            }
                        }
                        // i equals Count only when no UList time matched.
                        isU = i != ishutdown.UList.Count;
                    }
                    if (!isU) {
                        _addAnnotation(tstList[th].time, tstList[th].label, tstList[th].oriAnn, AnnType.TST_ANN);
                    }
                }
                th++;
            }

            for (; rh < refList.Count; rh++) {
                _addAnnotation(refList[rh].time, refList[rh].label, refList[rh].oriAnn, AnnType.REF_ANN);
            }

            // When UList begins at the start time, the start label shows that u as "<(u)" in place
            // of the test entry's own original; the end works the same way as ">(u)". First and
            // Last need a non-empty UList whenever it is non-null.
            if (ishutdown.UList != null && ishutdown.UList.First() == ishutdown.startTime)
                startOri = 'u';
            _addAnnotation(ishutdown.startTime, '<', startOri, AnnType.CRITICAL_TST);
            if (ishutdown.UList != null) {
                for (int j = 0; j < ishutdown.UList.Count; j++) {
                    // UList times equal to the start or end are folded into the '<' and '>' labels
                    // rather than drawn twice.
                    if (ishutdown.UList[j] != ishutdown.startTime && ishutdown.UList[j] != ishutdown.endTime)
                        _addAnnotation(ishutdown.UList[j], 'u', tstUOri[j], AnnType.CRITICAL_TST);
                }
            }
            if (ishutdown.UList != null && ishutdown.UList.Last() == ishutdown.endTime)
                endOri = 'u';
            _addAnnotation(ishutdown.endTime, '>', endOri, AnnType.CRITICAL_TST);
        }

        /// <summary>
        /// Appends rather than replaces: columns 0 to length-1 of row channel become samples
        /// beginIdx to beginIdx+length-1. x is (beginIdx + i) / _freq seconds, then divided by
        /// 86400 for the Date axis; at 360 Hz, index 720 is 2 s, or 2/86400 day. Because the values
        /// are in days, this belongs in time mode, which Clear restores.
        /// </summary>
        public void SetWaveData(double[,] array, int length, int beginIdx, int channel) {
            for (int i = 0; i < length; i++) {
                double d = (beginIdx + i) / _freq;
                this.GraphPane.CurveList[(int)CurveType.WAVE_CURVE].AddPoint(d / 86400, array[channel, i]);
            }
        }

        /// <summary>
        /// Converts sample indexes to days as SetWaveData does; for example, 0 and 3600 at 360 Hz
        /// show 0 to 10 s. AxisChange then recomputes the tick layout for the new range.
        /// </summary>
        public void SetWindow(int windowMinIdx, int windowMaxIdx) {
            double x_min = windowMinIdx / _freq;
            double x_max = windowMaxIdx / _freq;
            this.GraphPane.XAxis.Scale.Min = x_min / 86400;
            this.GraphPane.XAxis.Scale.Max = x_max / 86400;

            this.GraphPane.AxisChange();
        }

        /// <summary>
        /// In index mode, the unit link handler runs once, converting everything back to days and
        /// zooming out; in time mode, only the zoom history is dropped. Curves are emptied but
        /// kept.
        /// </summary>
        public void Clear() {
            if(_unitBtn.Text== _UNIT_TIME) {
                AnnGraph_LinkEvent(this, GraphPane, _unitBtn, _unitBtn.Link, 0);
            } else {
                AnnGraph_LinkEvent(this, GraphPane, _unzoomBtn, _unzoomBtn.Link, 0);
            }
            foreach (CurveItem curveItem in this.GraphPane.CurveList) {
                curveItem.Clear();
            }
            // The three fixed objects are detached, every annotation label is cleared, and the
            // three are re-added in their original order.
            this.GraphPane.GraphObjList.Remove(_unitBtn);
            this.GraphPane.GraphObjList.Remove(_unzoomBtn);
            this.GraphPane.GraphObjList.Remove(_infoTxt);

            this.GraphPane.GraphObjList.Clear();
            this.GraphPane.GraphObjList.Add(_unitBtn);
            this.GraphPane.GraphObjList.Add(_unzoomBtn);
            this.GraphPane.GraphObjList.Add(_infoTxt);

            Invalidate();
        }

        /// <summary>
        /// Called with a linked chart's mouse events so its pan and zoom gestures act on this chart
        /// as well.
        /// </summary>
        public void SyncMouseDown(object sender, MouseEventArgs e) {
            ZedGraphControl_MouseDown(sender, e);
        }

        public void SyncMouseUp(object sender, MouseEventArgs e) {
            ZedGraphControl_MouseUp(sender, e);
        }

        /// <summary>
        /// _UNIT_TIME on the button means the axis is currently in sample index.
        /// </summary>
        public bool IsSampleIndex() {
            return _unitBtn.Text == _UNIT_TIME;
        }

        /// <summary>
        /// Toggles the unit once: from time mode it switches to index, but from index mode it
        /// switches back to time.
        /// </summary>
        public void SetSampleIndex() {
            AnnGraph_LinkEvent(this, GraphPane, _unitBtn, _unitBtn.Link, 0);
        }

        /// <summary>
        /// True only while a forwarded move is running; the mouse-move handler uses it to drop the
        /// y readout.
        /// </summary>
        bool _fromSync;
        public void SyncMouseMove(object sender, MouseEventArgs e) {
            _fromSync = true;
            ZedGraphControl_MouseMove(sender, e);
            _fromSync = false;
        }

        /// <summary>
        /// Shows the time (or sample index) and value under the cursor. A move synced from another
        /// chart carries that chart's height, so only the time is shown then. Returns false so
        /// ZedGraph's own handling goes on.
        /// </summary>
        bool AnnGraph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e) {
            double x, y;
            // In time mode x is in days, so it is scaled by 86400 to seconds and clamped at zero
            // when the cursor is left of the origin. In index mode x is rounded to the nearest
            // sample. The mm:ss.fff format drops hours.
            GraphPane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);
            string at = IsSampleIndex()
                ? ((int)Math.Round(x)).ToString()
                : TimeSpan.FromSeconds(Math.Max(0, x * 86400)).ToString(@"mm\:ss\.fff");
            _infoTxt.Text = _fromSync ? at : string.Format("{0}  {1:f3} mV", at, y);
            Invalidate();
            return false;
        }

        public void SyncMouseWheel(object sender, MouseEventArgs e) {
            ZedGraphControl_MouseWheel(sender, e);
        }

        /// <summary>
        /// Draws one label and its vertical marker at sample idx, converted to days as in
        /// SetWaveData. Test labels hang from the top of the y axis, and reference labels one tenth
        /// of the span lower. The marker is stored as bottom-top-bottom points, so consecutive
        /// markers in one curve are joined along the bottom edge rather than by slanted lines.
        /// </summary>
        void _addAnnotation(int idx, char a, char ori, AnnType type, InAFType inAF = InAFType.NONE, char asAF = '\0') {
            bool isTst = type == AnnType.TST_ANN || type == AnnType.CRITICAL_TST;
            bool isCritical = type == AnnType.CRITICAL_REF || type == AnnType.CRITICAL_TST;

            double x = idx / _freq;
            double y = GraphPane.YAxis.Scale.Max;
            double minY = GraphPane.YAxis.Scale.Min;
            if (!isTst)
                y -= (y - minY) / _UpLabelFactor;
            double _x = x / 86400;
            string title;
            if (inAF == InAFType.NONE)
            {
                title = new string(a, 1);
                // Example: a 'N' with ori 'V' gives "N(V)", while a 'n' with ori 'N' gives just
                // "n", because ori equals the upper case of a.
                if (ori != '\0' && ori != a && ori != char.ToUpper(a))
                {
                    title += "(" + ori + ")";
                }
            } else
            {
                // {{ escapes a brace: BEGIN with a 'N' and asAF 'S' gives "{N as S", and END with
                // a 'V' and asAF '}' gives "V as }".
                title = InAFType.BEGIN == inAF ? string.Format("{{{0} as {1}", a, asAF) : string.Format("{0} as {1}", a, asAF);
            }

            TextObj obj = new TextObj(title, _x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Top);

            Color c;
            if (type == AnnType.REF_ANN) {
                c = _RefAnnColor;
            }
            else if (type == AnnType.TST_ANN) {
                c = _TstAnnColor;
            }
            else {
                c = _CriticalColor;
            }
            obj.FontSpec.Size = 22;
            obj.FontSpec.FontColor = c;
            obj.FontSpec.Border.Color = c;

            // Critical labels are drawn in front and the others behind the legend. Clipping hides
            // labels once a pan or zoom moves them outside the chart area.
            obj.ZOrder = isCritical ? ZOrder.A_InFront : ZOrder.B_BehindLegend;
            obj.IsClippedToChartRect = true;
            GraphPane.GraphObjList.Add(obj);

            CurveItem curve;
            if (isCritical) {
                curve = GraphPane.CurveList[(int)CurveType.CRITICAL_LINE];
            }
            else {
                curve = GraphPane.CurveList[(int)CurveType.ANN_LINE];
            }
            curve.AddPoint(_x, minY);
            curve.AddPoint(_x, y);
            curve.AddPoint(_x, minY);
        }

        /// <summary>
        /// Dispatches on the clicked object's text: the unit button toggles the unit and flips its
        /// own text, and the unzoom button only zooms out. Zooming out first drops the saved zoom
        /// states, which are stored in the old unit, before any x value changes. Returning true
        /// marks the link as handled, so ZedGraph takes no default action.
        /// </summary>
        private bool AnnGraph_LinkEvent(ZedGraphControl sender, GraphPane pane, object source, Link link, int index) {
            TextObj bt = (TextObj)source;

            if (bt.Text == _UNIT_INDEX) {
                ZoomOutAll(GraphPane);
                bt.Text = _UNIT_TIME;

                // All three curves are converted, matching the CurveType count.
                for (int i = 0; i < 3; i++) {
                    CurveItem curve = this.GraphPane.CurveList[i];
                    for (int j = 0; j < curve.NPts; j++) {
                        // Days to sample index: x * 86400 * _freq, with +0.5 then truncation
                        // rounding to the nearest sample for non-negative x. For example, 2/86400
                        // day at 360 Hz gives 720.
                        curve.Points[j].X = (int)(curve.Points[j].X * 86400 * _freq + 0.5);
                    }
                }
                // Every object except the three fixed text objects is an annotation label in axis
                // coordinates and needs the same conversion.
                foreach (GraphObj obj in GraphPane.GraphObjList) {
                    if (obj != _unitBtn && obj != _unzoomBtn && obj != _infoTxt) {
                        obj.Location.X = (int)(obj.Location.X * 86400 * _freq + 0.5);
                    }
                }

                XAxis axis = GraphPane.XAxis;
                double _from = (int)(axis.Scale.Min * 86400 * _freq + 0.5);
                double _to = (int)(axis.Scale.Max * 86400 * _freq + 0.5);
                // Comes from SetFreq and is null if it was never called.
                axis.Title.Text = _axis_index;
                axis.Type = AxisType.Linear;
                axis.Scale.Format = "N0";
                axis.Scale.Min = _from;
                axis.Scale.Max = _to;

                GraphPane.AxisChange();
                Invalidate();
            } else if (bt.Text == _UNIT_TIME) {
                ZoomOutAll(GraphPane);
                bt.Text = _UNIT_INDEX;

                for (int i = 0; i < 3; i++) {
                    CurveItem curve = this.GraphPane.CurveList[i];
                    for (int j = 0; j < curve.NPts; j++) {
                        // The inverse conversion, with no rounding: 720 / 360 / 86400 is 2 s
                        // expressed in days.
                        curve.Points[j].X = curve.Points[j].X / _freq / 86400;
                    }
                }
                foreach (GraphObj obj in GraphPane.GraphObjList) {
                    if (obj != _unitBtn && obj != _unzoomBtn && obj != _infoTxt) {
                        obj.Location.X = obj.Location.X / _freq / 86400;
                    }
                }

                XAxis axis = GraphPane.XAxis;
                double _from = axis.Scale.Min / _freq / 86400;
                double _to = axis.Scale.Max / _freq / 86400;
                axis.Title.Text = _AXIS_TIME;
                axis.Type = AxisType.Date;
                axis.Scale.Format = TIME_FORMAT;
                axis.Scale.Min = _from;
                axis.Scale.Max = _to;

                GraphPane.AxisChange();
                Invalidate();
            } else if (bt.Text == _UNZOOM) {
                ZoomOutAll(GraphPane);
            }

            return true;
        }
    }
}
