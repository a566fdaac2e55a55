/*
 * Shows one or two waveform charts around a chosen stretch of a recording, overlays the reference
 * and test annotations, and keeps the two charts moving together. Each public Load method first
 * calls _initialize. That call creates or clears the top chart, and creates, clears or removes the
 * bottom chart depending on how many waveforms the file holds. The Load method then reads a block
 * of samples centred on the item of interest, loads both annotation lists for that block and sets
 * a narrower visible window. Mouse down, up, wheel and move on either chart are forwarded to the
 * other through the Sync methods, and the shared _fromSync flag stops a forwarded down or up event
 * from bouncing back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace LanviRio
{
    public partial class annControl : UserControl
    {
        /// <summary>
        /// Integer division halves this to 15 seconds, so the Load methods read 15 seconds of
        /// samples on each side of the centre unless the item itself is longer.
        /// </summary>
        private const int LOAD_SECOND = 30; // load 30 second

        /// <summary>
        /// No chart exists until the first Load call runs _initialize, so Clear and the resize
        /// handlers must allow for null charts.
        /// </summary>
        public annControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Top chart; null until the first Load call, then kept and cleared for reuse on every
        /// later call.
        /// </summary>
        annGraph mUpZ = null;
        /// <summary>
        /// Bottom chart for the second waveform; it exists only while the loaded file reports more
        /// than one waveform, and is disposed and set back to null otherwise.
        /// </summary>
        annGraph mDownZ = null;
        /// <summary>
        /// Set while a mouse down or up is being forwarded from one chart to the other, so a
        /// handler that fires as a result returns without forwarding it back again.
        /// </summary>
        bool _fromSync = false;
        private const double WINDOW_SECOND = 3.0; // when open 30 second source, window is default to 3 seconds

        /// <summary>
        /// Prepares the charts for a new load and gives both of them the new sampling frequency. It
        /// returns whether the top chart was showing sample indexes before it was cleared, so
        /// LoadPair can restore that mode; the first call returns false. With no file, or with a
        /// file holding one waveform, only the top chart remains.
        /// </summary>
        private bool _initialize(double freq, datFile pDat)
        {
            bool isSampleIndex = false;
            // Only the first call finds no top chart, so the top chart's handlers below are
            // attached exactly once.
            bool createBoth = (mUpZ == null);
            // True when a new bottom chart is created, on this or any later call.
            bool createDown = false;

            if (mUpZ == null)
            {
                mUpZ = new annGraph();
                panel_Up.Controls.Add(mUpZ);
                // The chart is not docked; it is sized to the panel here and kept in step by
                // panel_Up_Resize.
                mUpZ.Size = panel_Up.Size;
            }
            else 
            {
                // Read before Clear, so the result reports the mode in use before this load.
                isSampleIndex = mUpZ.IsSampleIndex();
                mUpZ.Clear();
            }
            mUpZ.SetFreq(freq);

            if (pDat != null && pDat.WFN > 1)
            {
                if (mDownZ == null)
                {
                    mDownZ = new annGraph();
                    panel_Down.Controls.Add(mDownZ);
                    mDownZ.Size = panel_Down.Size;
                    createDown = true;
                }
                else
                {
                    mDownZ.Clear();
                }
                mDownZ.SetFreq(freq);
            }
            else
            {
                // Dropping to one waveform removes and disposes the bottom chart; a later
                // two-waveform file creates a new chart, and createDown attaches fresh handlers to
                // it.
                if (mDownZ != null)
                {
                    panel_Down.Controls.Remove(mDownZ);
                    mDownZ.Dispose();
                    mDownZ = null;
                }
            }

            // The top chart's mouse handlers are wired once, when it is created; a bottom chart's
            // are wired when that chart is created, so a later two-waveform file syncs too.
            if (createBoth)
            {
                mUpZ.MouseWheel += new MouseEventHandler(_UpMouseWheel);
                mUpZ.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(MUpZ_MouseDownEvent);
                mUpZ.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(MUpZ_MouseUpEvent);
                mUpZ.MouseMove += new MouseEventHandler(_UpMouseMove);
            }
            if (createDown)
            {
                mDownZ.MouseWheel += new MouseEventHandler(_DownMouseWheel);
                mDownZ.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(MDownZ_MouseDownEvent);
                mDownZ.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(MDownZ_MouseUpEvent);
                mDownZ.MouseMove += new MouseEventHandler(_DownMouseMove);
            }
            return isSampleIndex;
        }

        /// <summary>
        /// Forwards a press on the top chart to the bottom one. Returning false, here and in the
        /// other ZedGraph handlers, lets ZedGraph carry on with its own handling of the event.
        /// </summary>
        bool MUpZ_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (_fromSync)
            {
                return false;
            }
            _fromSync = true;
            // A later record with one signal has no bottom chart.
            mDownZ?.SyncMouseDown(mDownZ, e);
            _fromSync = false;
            return false;
        }

        bool MUpZ_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (_fromSync)
            {
                return false;
            }
            _fromSync = true;
            mDownZ?.SyncMouseUp(mDownZ, e);
            _fromSync = false;
            return false;
        }

        /// <summary>
        /// Wheel and move are forwarded without checking _fromSync; with no bottom chart they do
        /// nothing.
        /// </summary>
        void _UpMouseWheel(object sender, MouseEventArgs e)
        {
            mDownZ?.SyncMouseWheel(mDownZ, e);
        }

        void _UpMouseMove(object sender, MouseEventArgs e)
        {
            mDownZ?.SyncMouseMove(mDownZ, e);
        }

        /// <summary>
        /// Forwards a press on the bottom chart to the top one; the top chart always exists by
        /// then, since _initialize creates it before any bottom chart.
        /// </summary>
        bool MDownZ_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (_fromSync)
            {
                return false;
            }
            _fromSync = true;
            mUpZ.SyncMouseDown(mDownZ, e);
            _fromSync = false;
            return false;
        }

        bool MDownZ_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (_fromSync)
            {
                return false;
            }
            _fromSync = true;
            mUpZ.SyncMouseUp(mDownZ, e);
            _fromSync = false;
            return false;
        }

        void _DownMouseWheel(object sender, MouseEventArgs e)
        {
            mUpZ.SyncMouseWheel(mDownZ, e);
        }

        void _DownMouseMove(object sender, MouseEventArgs e)
        {
            mUpZ.SyncMouseMove(mDownZ, e);
        }

        #region public
        /// <summary>
        /// Shows the samples around a pair of annotations, one from the reference file and one from
        /// the test file, both given as sample times. The block is centred midway between the two
        /// times. For example, at 360 Hz with timeRef 10000 and timeTst 10020, the centre is 10010
        /// and the half-width is 15 × 360 = 5400, so samples 4610 to 15410 are read.
        /// </summary>
        public void LoadPair(bxb _bxb, datFile file, char annRef, char annTst, int timeRef, int timeTst)
        {
            bool isSampleIndex = _initialize(_bxb.freq, file);
            int loadCenter = (timeRef + timeTst) / 2;
            // The cast truncates the frequency before multiplying, so a fractional rate loses its
            // fraction here.
            int loadWidth = LOAD_SECOND / 2 * (int)(_bxb.freq);
            int loadLeft = loadCenter - loadWidth;
            if (loadLeft <0)
            {
                 loadLeft = 0; 
            }
            // The right edge is capped at the file's sample count only when there is a file;
            // without one it is left as is and only bounds the annotation range.
            int loadRight = loadCenter + loadWidth;

            if (file != null)
            {
                if (loadRight > file.WFSN) { loadRight = file.WFSN; }
                // dMin, dMax and valBit are passed by reference, so ReadSampleValue can replace
                // the ±10000 starting values with the range it reports, which then sets the
                // vertical scale of both charts.
                double dMin = -10000;
                double dMax = 10000;
                int valBit = 0;
                double[,] dd = file.ReadSampleValue(loadLeft, loadRight - loadLeft, ref dMin, ref dMax, ref valBit);
                mUpZ.SetScale(dMax,dMin);
                // The last argument selects the waveform within dd: 0 for the top chart and 1 for
                // the bottom, matching the titles WFNN[0] and WFNN[1].
                mUpZ.SetWaveData(dd, valBit, loadLeft, 0);
                mUpZ.GraphPane.Title.Text = file.WFNN[0];
                if (mDownZ != null)
                {
                    mDownZ.SetScale(dMax, dMin);
                    mDownZ.SetWaveData(dd, valBit, loadLeft, 1);
                    mDownZ.GraphPane.Title.Text = file.WFNN[1];
                }
            }
            else
            {
                // With no file the chart shows annotations only, on a fixed -4 to 4 scale.
                mUpZ.SetScale(-4, 4);
                mUpZ.GraphPane.Title.Text = "Annotation Label";
            }

            // Both annotation files are read only between loadLeft and loadRight, with the flag
            // true for the reference list and false for the test list; each file is closed once
            // its list is built.
            fileIF fRef = _bxb.OpenRefAnn();
            List<rr> annRefList = new List<rr>();
            fileIF_Util.ann2rrList(fRef, annRefList, true, loadLeft, loadRight);
            fRef.CloseFile();

            fileIF fTst = _bxb.OpenTstAnn();
            List<rr> annTstList = new List<rr>();
            fileIF_Util.ann2rrList(fTst, annTstList, false, loadLeft, loadRight);
            fTst.CloseFile();

            mUpZ.AddAnnotationBxb(annRefList, annTstList, timeRef, timeTst, annRef, annTst);
            // The visible window is 3 seconds wide around the same centre. At 360 Hz the
            // half-width is (int)(1.5 × 360 + 0.5) = 540, so the example above shows samples 9470
            // to 10550.
            int windowWidth = (int)(WINDOW_SECOND/2 * _bxb.freq + 0.5);
            int windowLeft = loadCenter - windowWidth;
            int windowRight = loadCenter + windowWidth;
            mUpZ.SetWindow(windowLeft, windowRight);
            if (mDownZ != null)
            {
                mDownZ.AddAnnotationBxb(annRefList, annTstList, timeRef, timeTst, annRef, annTst);
                mDownZ.SetWindow(windowLeft, windowRight);
            }

            // Restores the sample-index display that the top chart had before this load, on both
            // charts.
            if (isSampleIndex)
            {
                mUpZ.SetSampleIndex();
                if (mDownZ != null)
                {
                    mDownZ.SetSampleIndex();
                }
            }
        }

        /// <summary>
        /// Shows a run from irxr.startTime to irxr.endTime, centred on its midpoint, with the
        /// run-specific annotation overlay.
        /// </summary>
        public void LoadRun(rxr _rxr, datFile file, rxr_run irxr, bool isSensitive, bool isSVEB)
        {
            _initialize(_rxr.freq, file);
            int loadCenter = (irxr.startTime + irxr.endTime) / 2;
            int loadWidth = LOAD_SECOND / 2 * (int)(_rxr.freq);
            // A run longer than 30 seconds widens the block to half the run plus 3 seconds of
            // margin. For example, at 360 Hz a run from 10000 to 30000 has centre 20000 and a
            // half-length of 10000, which exceeds 5400, so loadWidth becomes 10000 + 1080 = 11080
            // and samples 8920 to 31080 are read.
            if (irxr.endTime - loadCenter > loadWidth)
            {
                loadWidth = (irxr.endTime - loadCenter) + (int)(WINDOW_SECOND * _rxr.freq); 
            }
            int loadLeft = loadCenter - loadWidth;
            if (loadLeft < 0)
            {
                loadLeft = 0;
            }
            int loadRight = loadCenter + loadWidth;

            if (file != null)
            {
                if (loadRight > file.WFSN) { loadRight = file.WFSN; }
                double dMin = -10000;
                double dMax = 10000;
                int valBit = 0;
                double[,] dd = file.ReadSampleValue(loadLeft, loadRight - loadLeft, ref dMin, ref dMax, ref valBit);
                mUpZ.SetScale(dMax, dMin);
                mUpZ.SetWaveData(dd, valBit, loadLeft, 0);
                mUpZ.GraphPane.Title.Text = file.WFNN[0];
                if (mDownZ != null)
                {
                    mDownZ.SetScale(dMax, dMin);
                    mDownZ.SetWaveData(dd, valBit, loadLeft, 1);
                    mDownZ.GraphPane.Title.Text = file.WFNN[1];
                }
            }
            else
            {
                mUpZ.SetScale(-4, 4);
                mUpZ.GraphPane.Title.Text = "Annotation Label";
            }

            fileIF fRef = _rxr.OpenRefAnn();
            List<rr> annRefList = new List<rr>();
            fileIF_Util.ann2rrList(fRef, annRefList, true, loadLeft, loadRight);
            fRef.CloseFile();

            fileIF fTst = _rxr.OpenTstAnn();
            List<rr> annTstList = new List<rr>();
            fileIF_Util.ann2rrList(fTst, annTstList, false, loadLeft, loadRight);
            fTst.CloseFile();

            mUpZ.AddAnnotationRxr(annRefList, annTstList, irxr, isSensitive, isSVEB);
            int windowWidth = (int)(WINDOW_SECOND / 2 * _rxr.freq + 0.5);
            // Dividing the run length by 1.9 rather than 2 leaves a small margin on each side. The
            // run above gives (int)(20000 / 1.9 + 0.5) = 10526, which shows samples 9474 to 30526;
            // short runs are widened to the 3-second window.
            int runWidth = (int)((irxr.endTime - irxr.startTime) / 1.9 + 0.5);
            if (runWidth < windowWidth)
            {
                runWidth = windowWidth;
            }
            int windowLeft = loadCenter - runWidth;
            int windowRight = loadCenter + runWidth;
            mUpZ.SetWindow(windowLeft, windowRight);
            if (mDownZ != null)
            {
                mDownZ.AddAnnotationRxr(annRefList, annTstList, irxr, isSensitive, isSVEB);
                mDownZ.SetWindow(windowLeft, windowRight);
            }
        }

        /// <summary>
        /// Shows an episode, loaded and windowed as in LoadRun. The span used covers the primary
        /// range startTime1 to endTime1 and every range in epic2List, with keys taken as starts and
        /// values as ends, so all of these ranges fit in the block read.
        /// </summary>
        public void LoadEpisode(epic _epic, datFile file, epic_run iepic, bool isSensitive, bool isAF)
        {
            _initialize(_epic.freq, file);
            int beginTime = iepic.startTime1;
            int endTime = iepic.endTime1;
            foreach (var pair in iepic.epic2List)
            {
                if (pair.Key < beginTime) { beginTime = pair.Key; }
                if (pair.Value > endTime) { endTime = pair.Value; }
            }
            int loadCenter = (beginTime + endTime) / 2;
            int loadWidth = LOAD_SECOND / 2 * (int)(_epic.freq);
            if (endTime - loadCenter > loadWidth)
            {
                loadWidth = (endTime - loadCenter) + (int)(WINDOW_SECOND * _epic.freq);
            }
            int loadLeft = loadCenter - loadWidth;
            if (loadLeft < 0)
            {
                loadLeft = 0;
            }
            int loadRight = loadCenter + loadWidth;

            if (file != null)
            {
                if (loadRight > file.WFSN) { loadRight = file.WFSN; }
                double dMin = -10000;
                double dMax = 10000;
                int valBit = 0;
                double[,] dd = file.ReadSampleValue(loadLeft, loadRight - loadLeft, ref dMin, ref dMax, ref valBit);
                mUpZ.SetScale(dMax, dMin);
                mUpZ.SetWaveData(dd, valBit, loadLeft, 0);
                mUpZ.GraphPane.Title.Text = file.WFNN[0];
                if (mDownZ != null)
                {
                    mDownZ.SetScale(dMax, dMin);
                    mDownZ.SetWaveData(dd, valBit, loadLeft, 1);
                    mDownZ.GraphPane.Title.Text = file.WFNN[1];
                }
            }
            else
            {
                mUpZ.SetScale(-4, 4);
                mUpZ.GraphPane.Title.Text = "Annotation Label";
            }

            fileIF fRef = _epic.OpenRefAnn();
            List<rr> annRefList = new List<rr>();
            fileIF_Util.ann2rrList(fRef, annRefList, true, loadLeft, loadRight);
            fRef.CloseFile();

            fileIF fTst = _epic.OpenTstAnn();
            List<rr> annTstList = new List<rr>();
            fileIF_Util.ann2rrList(fTst, annTstList, false, loadLeft, loadRight);
            fTst.CloseFile();

            mUpZ.AddAnnotationEpic(annRefList, annTstList, iepic, isSensitive, isAF);
            int windowWidth = (int)(WINDOW_SECOND / 2 * _epic.freq + 0.5);
            // The window is sized from the combined span, not from the primary range alone.
            int runWidth = (int)((endTime - beginTime) / 1.9 + 0.5);
            if (runWidth < windowWidth)
            {
                runWidth = windowWidth;
            }
            int windowLeft = loadCenter - runWidth;
            int windowRight = loadCenter + runWidth;
            mUpZ.SetWindow(windowLeft, windowRight);
            if (mDownZ != null)
            {
                mDownZ.AddAnnotationEpic(annRefList, annTstList, iepic, isSensitive, isAF);
                mDownZ.SetWindow(windowLeft, windowRight); 
            }
        }

        /// <summary>
        /// Shows a shutdown period, sized and windowed the same way as LoadRun, using the frequency
        /// and annotation files of the given bxb.
        /// </summary>
        public void LoadShutdown(bxb _bxb, datFile file, shutdown_period ishutdown)
        {
            _initialize(_bxb.freq, file);
            int loadCenter = (ishutdown.startTime + ishutdown.endTime) / 2;
            int loadWidth = LOAD_SECOND / 2 * (int)(_bxb.freq);
            if (ishutdown.endTime - loadCenter > loadWidth)
            {
                loadWidth = (ishutdown.endTime - loadCenter) + (int)(WINDOW_SECOND * _bxb.freq);
            }
            int loadLeft = loadCenter - loadWidth;
            if (loadLeft < 0)
            {
                loadLeft = 0;
            }
            int loadRight = loadCenter + loadWidth;

            if (file != null)
            {
                if (loadRight > file.WFSN) { loadRight = file.WFSN; }
                double dMin = -10000;
                double dMax = 10000;
                int valBit = 0;
                double[,] dd = file.ReadSampleValue(loadLeft, loadRight - loadLeft, ref dMin, ref dMax, ref valBit);
                mUpZ.SetScale(dMax, dMin);
                mUpZ.SetWaveData(dd, valBit, loadLeft, 0);
                mUpZ.GraphPane.Title.Text = file.WFNN[0];
                if (mDownZ != null)
                {
                    mDownZ.SetScale(dMax, dMin);
                    mDownZ.SetWaveData(dd, valBit, loadLeft, 1);
                    mDownZ.GraphPane.Title.Text = file.WFNN[1];
                }
            }
            else
            {
                mUpZ.SetScale(-4, 4);
                mUpZ.GraphPane.Title.Text = "Annotation Label";
            }

            fileIF fRef = _bxb.OpenRefAnn();
            List<rr> annRefList = new List<rr>();
            fileIF_Util.ann2rrList(fRef, annRefList, true, loadLeft, loadRight);
            fRef.CloseFile();

            fileIF fTst = _bxb.OpenTstAnn();
            List<rr> annTstList = new List<rr>();
            fileIF_Util.ann2rrList(fTst, annTstList, false, loadLeft, loadRight);
            fTst.CloseFile();

            mUpZ.AddAnnotationShutdown(annRefList, annTstList, ishutdown);
            int windowWidth = (int)(WINDOW_SECOND / 2 * _bxb.freq + 0.5);
            int runWidth = (int)((ishutdown.endTime - ishutdown.startTime) / 1.9 + 0.5);
            if (runWidth < windowWidth)
            {
                runWidth = windowWidth;
            }
            int windowLeft = loadCenter - runWidth;
            int windowRight = loadCenter + runWidth;
            mUpZ.SetWindow(windowLeft, windowRight);
            if (mDownZ != null)
            {
                mDownZ.AddAnnotationShutdown(annRefList, annTstList, ishutdown);
                mDownZ.SetWindow(windowLeft, windowRight);
            }
        }

        /// <summary>
        /// Empties whichever charts exist but keeps them for the next Load; before the first load
        /// it does nothing.
        /// </summary>
        public void Clear()
        {
            if (mUpZ != null)
            {
                mUpZ.Clear();
            }
            if (mDownZ != null)
            {
                mDownZ.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Each chart is an undocked child, so every panel resize is copied to it; before a chart
        /// exists there is nothing to size.
        /// </summary>
        private void panel_Up_Resize(object sender, EventArgs e)
        {
            if (mUpZ != null)
            {
                mUpZ.Size = new Size(panel_Up.Width, panel_Up.Height);
            }
        }

        private void panel_Down_Resize(object sender, EventArgs e)
        {
            if (mDownZ != null)
            {
                mDownZ.Size = new Size(panel_Down.Width, panel_Down.Height);
            }
        }
    }
}
