namespace SnmpSource
{
    /// <summary>
    /// Listens for SNMP traps on a UDP port; each trap received is handed on as a Trap of its own.
    /// </summary>
    public class Trap
    {
        public event System.Action<Trap> TrapReceived;
        public System.Int32 Port;
        public System.String Source;
        public System.String Community;
        public System.Int32 Version;
        public System.String Enterprise;
        public System.Int32 Generic;
        public System.Int32 Specific;
        public System.String TrapOid;
        public System.UInt32 UpTime;
        public SnmpVarCollection Variables;

        public Trap(System.Int32 port)
        {
            Port = port;
        }

        public void Start()
        {
            throw new System.NotImplementedException();
        }

        public void Stop()
        {
            throw new System.NotImplementedException();
        }
    }
}
