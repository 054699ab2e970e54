/*
 * Counts how many distinct callsigns were spotted on each of nine bands in roughly the last 40
 * minutes and shows the counts as a chart series named "Totals", one point per band label. On
 * load, the form draws once and then subscribes to telnet data arrivals. Each arrival enables the
 * redraw timer if any spot exists. The timer then rebuilds the chart on its next tick, unless
 * CW.processingCWBuffer is set, in which case it stays enabled and retries. The per-band lists are
 * shared scratch state, cleared and refilled on every redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZalleDor
{
    public partial class frmDXSpotsGraph : Form
    {
        /// <summary>
        /// Each band has an inclusive lower and upper frequency limit and a list of the callsigns
        /// counted for it. The ranges do not overlap, so a spot falls in at most one band.
        /// </summary>
        double f160l = 1.800, f160u = 2.000;
        private List<string> c160 = new List<string>();

        double f80l = 3.500, f80u = 4.000;
        private List<string> c80 = new List<string>();

        double f40l = 7.000, f40u = 7.300;
        private List<string> c40 = new List<string>();

        double f30l = 10.100, f30u = 10.150;
        private List<string> c30 = new List<string>();

        double f20l = 14.000, f20u = 14.350;
        private List<string> c20 = new List<string>();

        double f17l = 18.068, f17u = 18.168;
        private List<string> c17 = new List<string>();

        double f15l = 21.000, f15u = 21.450;
        private List<string> c15 = new List<string>();

        double f12l = 24.890, f12u = 24.990;
        private List<string> c12 = new List<string>();

        double f10l = 28.000, f10u = 29.700;
        private List<string> c10 = new List<string>();
        public frmDXSpotsGraph()
        {
            InitializeComponent();
        }

        private void frmDXSpotsGraph_Load(object sender, EventArgs e)
        {

            FormResize.Resize(this, 0, 0, 625, 509, true, true, "", false);

            DrawBandActivityGraph();

            // The subscription starts the redraw cycle; TCPDataHasArrived is the only place the
            // timer is enabled.
            MainWorker.telnetWorker.Subscribe(new clsTelnet.UpdateLogCallback(this.TCPDataHasArrived));
        }
        private void frmDXSpotsGraph_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainWorker.telnetWorker.Unsubscribe(new clsTelnet.UpdateLogCallback(this.TCPDataHasArrived));
        }
        private void chart1_Click(object sender, EventArgs e)
        {

        }
        private void frmDXSpotsGraph_ResizeBegin(object sender, EventArgs e)
        {
            FormResize.UserManualResizeBegin(this);
        }
        private void frmDXSpotsGraph_ResizeEnd(object sender, EventArgs e)
        {
            FormResize.UserManualResizeEnd(this, true, true, false, true);
        }

        /// <summary>
        /// Rebuilds the band lists from DXFiltering's parallel Frequency, datetime and Call arrays,
        /// then replaces the chart series with the new counts.
        /// </summary>
        private void DrawBandActivityGraph()
        {
            c160.Clear();
            c80.Clear();
            c40.Clear();
            c30.Clear();
            c20.Clear();
            c17.Clear();
            c15.Clear();
            c12.Clear();
            c10.Clear();

            DateTime dtNow = GetAndSetSystemTime.GetCurrentSystemDateAndTimeFormatted();

            // counterSpot is the index of the last spot, so -1 means no spots and the loop body
            // never runs.
            for (int counter = 0; counter < DXFiltering.counterSpot + 1; counter++)
            {
                double myFreq = 0;
                // Spots whose frequency text does not parse are skipped entirely.
                if (double.TryParse(DXFiltering.Frequency[counter], out myFreq))
                {
                    var spotAge = dtNow - DXFiltering.datetime[counter];
                    // The age is computed in whole minutes and seconds are ignored. A spot 40 min
                    // 59 s old gives 40 and is kept, while one 41 min old is dropped. A spot dated
                    // after dtNow gives a negative age and is also kept.
                    if ((spotAge.Minutes + ((spotAge.Hours * 60) + (spotAge.Days * 24 * 60))) < 41)
                    {
                        // The Contains check makes a callsign count once per band even if it was
                        // spotted several times there.
                        if ((myFreq >= f160l) && (myFreq <= f160u) && (!(c160.Contains(DXFiltering.Call[counter]))))
                        {
                            c160.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f80l) && (myFreq <= f80u) && (!(c80.Contains(DXFiltering.Call[counter]))))
                        {
                            c80.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f40l) && (myFreq <= f40u) && (!(c40.Contains(DXFiltering.Call[counter]))))
                        {
                            c40.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f30l) && (myFreq <= f30u) && (!(c30.Contains(DXFiltering.Call[counter]))))
                        {
                            c30.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f20l) && (myFreq <= f20u) && (!(c20.Contains(DXFiltering.Call[counter]))))
                        {
                            c20.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f17l) && (myFreq <= f17u) && (!(c17.Contains(DXFiltering.Call[counter]))))
                        {
                            c17.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f15l) && (myFreq <= f15u) && (!(c15.Contains(DXFiltering.Call[counter]))))
                        {
                            c15.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f12l) && (myFreq <= f12u) && (!(c12.Contains(DXFiltering.Call[counter]))))
                        {
                            c12.Add(DXFiltering.Call[counter]);
                        }
                        if ((myFreq >= f10l) && (myFreq <= f10u) && (!(c10.Contains(DXFiltering.Call[counter]))))
                        {
                            c10.Add(DXFiltering.Call[counter]);
                        }
                    }
                }
            }
            // Clearing also removes the series created in the designer, so "Totals" is re-added
            // here with the same label and legend settings.
            chart1.Series.Clear();

            string[] bands = { "160", "80", "40", "30", "20", "17", "15", "12", "10" };
            int[] recCount = { c160.Count, c80.Count, c40.Count, c30.Count, c20.Count, c17.Count, c15.Count, c12.Count, c10.Count };

            Series seriesTotals = chart1.Series.Add("Totals");
            seriesTotals.IsVisibleInLegend = false;
            seriesTotals.IsValueShownAsLabel = true;
            for (int x = 0; x < bands.Length; x++)
            {
                seriesTotals.Points.AddXY(bands[x], recCount[x]);
            }
            // Rescales the axes so the new counts fit.
            chart1.ChartAreas[0].RecalculateAxesScale();
        }

        private void TCPDataHasArrived(string t)
        {
            try
            {
                // Arrivals before any spot exists leave the timer off. Any exception here is
                // swallowed.
                if (DXFiltering.counterSpot > -1)
                { 
                    FormFunctions.SetTimerEnableSafe(this, tmrRedraw, true);
                }
            }
            catch { }
        }

        private void tmrRedraw_Tick(object sender, EventArgs e)
        {
            if (!CW.processingCWBuffer)
            {
                // Disabling before drawing makes one burst of arrivals, within the 300 ms timer
                // interval, produce a single redraw.
                FormFunctions.SetTimerEnableSafe(this, tmrRedraw, false);
                DrawBandActivityGraph();
            }
        }
    }
}
