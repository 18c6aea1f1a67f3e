/*
 * Plots SNMP readings for a list of OIDs against seconds since the first poll, with one ZedGraph
 * curve per OID. Poll reads pdu, Oids, isAccumulate and mibOps, and StartPoll reads timeInterval,
 * so these must be set before polling starts. Polls come from StartPoll, from the timer and from
 * the Query button. Poll builds the curves on its first call, then runs pdu.Get on a thread-pool
 * thread and hands back either the result or the exception to ShowAnswer through BeginInvoke.
 * ShowAnswer then updates the curves and the status line. The curve list and Results share their
 * indexes with Oids.
 */
namespace MibReader
{
    public class GraphView : System.Windows.Forms.Form
    {
        public System.Int32 intPort;
        public System.String strCommunity;
        public System.String remoteIP;
        public System.Int32 intRequestID;
        public System.String conoid;
        public System.Boolean isAccumulate;
        public SnmpSource.SnmpPdu pdu;
        public System.Int32 timeInterval;
        public MibReader.mibs.MibOperations mibOps;
        internal SnmpSource.SnmpV3AuthenticationMethods AuthenticationMethod;
        internal System.Collections.ArrayList VarBinds;
        internal System.Int32 Attempts;
        /// <summary>
        /// Holds one slot per OID and starts each slot as null; while it is null, Poll treats the
        /// curves as not yet built. In accumulate mode a slot holds the last numeric reading, which
        /// is the baseline for the next difference.
        /// </summary>
        internal System.Collections.ArrayList Results;
        internal SnmpSource.SnmpV3EncryptionMethods EncryptionMethod;
        internal System.Collections.ArrayList Oids;
        internal SnmpSource.SnmpV3AuthenticationEncryptionFlags AuthEncryptionFlags;
        internal System.Windows.Forms.Button QueryButton;
        internal ZedGraph.ZedGraphControl ChartControl;
        internal System.ComponentModel.IContainer Components;
        internal MibViewer MibViewerControl;
        internal System.Windows.Forms.Label StatusLabel;
        internal System.Windows.Forms.Timer PollTimer;
        /// <summary>
        /// Set on the first Poll; every x value is the number of seconds since this moment.
        /// </summary>
        private System.DateTime startTime;
        /// <summary>
        /// True while a Get is outstanding; set in Poll and cleared in ShowAnswer.
        /// </summary>
        private System.Boolean polling;

        public GraphView()
        {
            Components = new System.ComponentModel.Container();
            PollTimer = new System.Windows.Forms.Timer(Components);
            // A Windows Forms timer raises Tick on the form's thread, so Poll runs there.
            PollTimer.Tick += delegate { Poll(); };
            ChartControl = Settings.Fill(this, new ZedGraph.ZedGraphControl(), System.Windows.Forms.DockStyle.Fill);
            QueryButton = Settings.Fill(this, new System.Windows.Forms.Button(), System.Windows.Forms.DockStyle.Bottom, "Query");
            QueryButton.Click += delegate { Poll(); };
            StatusLabel = Settings.Fill(this, new System.Windows.Forms.Label(), System.Windows.Forms.DockStyle.Bottom);
            ClientSize = new System.Drawing.Size(600, 440);
            Text = "Graph";
            // Stops the timer so that no tick polls after the form closes.
            FormClosing += delegate { StopPoll(); };
        }

        internal void StartPoll(System.Boolean repeat)
        {
            Poll();
            if (repeat)
            {
                // Converts seconds to milliseconds, so a timeInterval of 5 gives 5000;
                // Timer.Interval must be at least 1, so a timeInterval of 0 throws here.
                PollTimer.Interval = timeInterval * 1000;
                PollTimer.Start();
            }
        }

        internal void StopPoll()
        {
            PollTimer.Stop();
        }

        /// <summary>Gets the OIDs off the UI thread; the first poll makes the curves.</summary>
        internal void Poll()
        {
            // Runs only on the first call; curves are added in Oids order, so an OID added to Oids
            // later has no curve or slot and ShowAnswer skips it.
            if (Results == null)
            {
                Results = new System.Collections.ArrayList();
                startTime = System.DateTime.Now;
                ZedGraph.GraphPane pane = ChartControl.GraphPane;
                pane.Title.Text = isAccumulate ? "Increase per poll" : "Values";
                pane.XAxis.Title.Text = "Seconds";
                pane.YAxis.Title.Text = isAccumulate ? "Increase" : "Value";
                foreach (System.String oid in Oids)
                {
                    // Falls back to the raw OID when mibOps is null or the translation returns
                    // null.
                    System.String name = (mibOps == null ? null : mibOps.translateToNames(oid)) ?? oid;
                    pane.AddCurve(name, new ZedGraph.PointPairList(), ZedGraph.ColorSymbolRotator.StaticNextColor, ZedGraph.SymbolType.Circle);
                    Results.Add(null);
                }
            }
            // A tick or click that arrives during a slow Get is dropped, not queued.
            if (polling)
            {
                return;
            }
            polling = true;
            // Copied on the calling thread so the worker never reads the shared ArrayList.
            System.String[] oids = (System.String[])Oids.ToArray(typeof(System.String));
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                System.Object answer;
                try
                {
                    answer = pdu.Get(oids);
                }
                catch (System.Exception ex)
                {
                    // The exception is passed on as the answer, so failures reach ShowAnswer the
                    // same way as results.
                    answer = ex;
                }
                try
                {
                    // BeginInvoke throws InvalidOperationException once the form's handle is gone,
                    // as after closing, and the answer is then dropped.
                    BeginInvoke(new System.Action<System.Object>(ShowAnswer), answer);
                }
                catch (System.InvalidOperationException)
                {
                }
            });
        }

        private void ShowAnswer(System.Object answer)
        {
            // Cleared before any check, so the next poll can also run after a failed one.
            polling = false;
            SnmpSource.SnmpVarCollection vars = answer as SnmpSource.SnmpVarCollection;
            if (vars == null)
            {
                // Any answer that is not a variable collection is treated as the exception caught
                // in Poll.
                StatusLabel.Text = ((System.Exception)answer).Message;
                return;
            }
            // For example, a reply shown 12.5 seconds after the first poll is plotted at x = 12.5.
            System.Double x = (System.DateTime.Now - startTime).TotalSeconds;
            System.String status = pdu.ErrorStatus == 0 ? "" : SnmpSource.SnmpPdu.ErrorText(pdu.ErrorStatus) + ": ";
            // Bounded by both counts, so a reply with fewer or more bindings than curves does not
            // index past either list.
            for (System.Int32 i = 0; i < vars.Items.Count && i < Results.Count; i++)
            {
                // Entry 1 of the binding's collection is read as the value.
                SnmpSource.SnmpValue value = (SnmpSource.SnmpValue)((SnmpSource.SnmpVarBinding)vars.Items[i]).RawBindings.Items[1];
                ZedGraph.CurveItem curve = ChartControl.GraphPane.CurveList[i];
                status += curve.Label.Text + " = " + value + "  ";
                // Only integer, counter and 64-bit counter values become numbers; any other type
                // gives NaN, is skipped, and still shows in the status text.
                System.Double y = value is SnmpSource.SnmpIntegerValue ? ((SnmpSource.SnmpIntegerValue)value).RawNumber
                    : value is SnmpSource.SnmpCounterValue ? ((SnmpSource.SnmpCounterValue)value).RawValue
                    : value is SnmpSource.SnmpCounter64Value ? ((SnmpSource.SnmpCounter64Value)value).RawValue : System.Double.NaN;
                if (System.Double.IsNaN(y))
                {
                    continue;
                }
                // With accumulate on, readings of 100, 130 and 175 plot nothing, then 30, then 45.
                if (!isAccumulate)
                {
                    curve.AddPoint(x, y);
                }
                else if (Results[i] != null)
                {
                    curve.AddPoint(x, y - (System.Double)Results[i]);
                }
                // Not reached for NaN, so the baseline stays at the last numeric reading.
                Results[i] = y;
            }
            StatusLabel.Text = status;
            // Rescales the axes to the new points before redrawing.
            ChartControl.AxisChange();
            ChartControl.Invalidate();
        }
    }
}
