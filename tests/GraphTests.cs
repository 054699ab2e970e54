/*
 * Tests the graph form with spots from two sources. One test runs a loopback TCP server for the
 * shared telnet worker. The others write straight into DXFiltering's static lists and then call
 * the form's private timer handler or resize hooks by reflection. Those lists and the worker are
 * static and shared, so the assembly attribute turns off parallel runs, and each graph test clears
 * the lists first.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using ZalleDor;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GraphTests
{
    static T Private<T>(object form, string name) => (T)typeof(frmDXSpotsGraph).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    static void Call(object form, string name) => typeof(frmDXSpotsGraph).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
    /// <summary>
    /// Reads the Totals series as "band:count" pairs in point order, for example "160:0 80:1 40:1".
    /// </summary>
    static string Counts(frmDXSpotsGraph form) => string.Join(" ", Private<Chart>(form, "chart1").Series["Totals"].Points.Select(p => p.AxisLabel + ":" + p.YValues[0]));

    /// <summary>
    /// Puts the lists back in the state StoreSpot starts from: all empty, with counterSpot at -1 so
    /// that the next spot gets index 0.
    /// </summary>
    static void ClearSpots()
    {
        DXFiltering.counterSpot = -1;
        DXFiltering.Frequency.Clear(); DXFiltering.Call.Clear(); DXFiltering.datetime.Clear();
    }

    static frmDXSpotsGraph ShowGraph()
    {
        ClearSpots();
        var form = new frmDXSpotsGraph();
        form.Show();
        return form;
    }

    /// <summary>
    /// Skips StoreSpot's parsing, so a test can give any frequency text and a time measured back
    /// from now; the counter is kept in step with the lists.
    /// </summary>
    static void Add(string call, string mhz, TimeSpan age)
    {
        DXFiltering.Call.Add(call); DXFiltering.Frequency.Add(mhz); DXFiltering.datetime.Add(DateTime.UtcNow - age);
        DXFiltering.counterSpot++;
    }

    [Fact]
    public void SpotsFromTheClusterRedrawTheShownGraph()
    {
        // Port 0 lets the system choose a free port, which is then read back from LocalEndpoint.
        var cluster = new TcpListener(IPAddress.Loopback, 0);
        cluster.Start();
        using (var form = ShowGraph())
        {
            // A new form lists all nine bands at zero before any spot arrives.
            Assert.Equal("160:0 80:0 40:0 30:0 20:0 17:0 15:0 12:0 10:0", Counts(form));
            MainWorker.telnetWorker.Connect("127.0.0.1", ((IPEndPoint)cluster.LocalEndpoint).Port, "N0CALL");
            using (var client = cluster.AcceptTcpClient())
            {
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                // Reading the callsign first shows that Connect sends the login line before it
                // reads anything.
                Assert.Equal("N0CALL", new StreamReader(client.GetStream()).ReadLine());
                // Using the current UTC hour and minute makes StoreSpot date each spot today, at
                // most a minute ago.
                string time = DateTime.UtcNow.ToString("HHmm");
                // This line does not match the spot pattern, so StoreSpot must ignore it.
                writer.Write("login: Hello N0CALL\r\n");
                foreach (string spot in new[] { "14025.0  K1ABC", "14074.0  K2XYZ", "14030.0  K1ABC", "7010.0  K3DEF", "3525.0  K4GHI" })
                    writer.Write("DX de W1AW:  " + spot + "  CW  " + time + "Z\r\n");
                // 14025 and 14030 kHz are the same call, 14074 kHz is another, and 7010 and 3525
                // kHz are one call each, which gives 20:2, 40:1 and 80:1.
                string expected = "160:0 80:1 40:1 30:0 20:2 17:0 15:0 12:0 10:0";
                // Waits up to 200 × 20 ms, that is 4 s, pumping messages so that updates posted to
                // the UI thread can run.
                for (int i = 0; i < 200 && Counts(form) != expected; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.Equal(expected, Counts(form));
            }
            form.Close();
            // Reads the worker's private delegate to check that closing the form removed its
            // callback.
            var subscribers = (Delegate)typeof(clsTelnet).GetField("subscribers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MainWorker.telnetWorker);
            Assert.DoesNotContain(form, subscribers?.GetInvocationList().Select(d => d.Target) ?? new object[0]);
        }
        cluster.Stop();
    }

    [Fact]
    public void CountsDistinctCallsPerBandInTheLast40Minutes()
    {
        using (var form = ShowGraph())
        {
            // The spots sit at the edges: ages on either side of 40 minutes, frequencies on either
            // side of 14.350 MHz, a frequency that is not a number, and one call spotted twice on
            // 20 m and once on 40 m.
            Add("A1", "14.000", TimeSpan.FromSeconds(2430)); // 40 min 30 s
            Add("A2", "14.350", TimeSpan.Zero);
            Add("A3", "14.351", TimeSpan.Zero);
            Add("A4", "14.100", TimeSpan.FromMinutes(41));
            Add("A5", "not a number", TimeSpan.Zero);
            Add("A2", "14.200", TimeSpan.Zero);
            Add("A2", "7.000", TimeSpan.Zero);
            // While CW is being sent, a tick must leave the chart at its zero counts.
            CW.processingCWBuffer = true;
            Call(form, "tmrRedraw_Tick");
            Assert.Equal("160:0 80:0 40:0 30:0 20:0 17:0 15:0 12:0 10:0", Counts(form));
            CW.processingCWBuffer = false;
            Call(form, "tmrRedraw_Tick");
            Assert.Equal("160:0 80:0 40:1 30:0 20:2 17:0 15:0 12:0 10:0", Counts(form));
        }
    }

    [Fact]
    public void StoresClusterSpotsOnly()
    {
        ClearSpots();
        foreach (string line in new[] { "login: ", "DX de W1AW-#:  10105.5  K1ABC  CW 599  2359Z", "WWV de W0MU <18>:   SFI=120, A=5", "To ALL de K1XYZ: DX 14025" })
            DXFiltering.StoreSpot(line);
        Assert.Equal(0, DXFiltering.counterSpot);
        // 2359Z is 1439 minutes after today's UTC midnight, and 10105.5 kHz / 1000 is 10.1055 MHz;
        // the login, WWV and To ALL lines store nothing.
        Assert.Equal(("K1ABC", 10.1055, DateTime.UtcNow.Date.AddMinutes(1439)), (DXFiltering.Call[0], double.Parse(DXFiltering.Frequency[0]), DXFiltering.datetime[0]));
    }

    [Fact]
    public void ChartFollowsAManualResize()
    {
        using (var form = ShowGraph())
        {
            // Calls the protected hooks that raise ResizeBegin and ResizeEnd, as a drag of the
            // window edge would.
            typeof(Form).GetMethod("OnResizeBegin", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
            form.ClientSize = new System.Drawing.Size(1250, 1018);
            typeof(Form).GetMethod("OnResizeEnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
            Chart chart = Private<Chart>(form, "chart1");
            Assert.Equal(new System.Drawing.Rectangle(0, 4, 1258, 1010), chart.Bounds);
            Assert.Equal(24, chart.Font.Size);
        }
    }
}
