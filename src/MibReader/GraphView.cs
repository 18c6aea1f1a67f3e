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
    }
}
