/*
 * Listens for SNMP traps on a background thread and decodes each UDP datagram into a new Trap
 * object, which goes out through TrapReceived. The listening instance only uses Port, the socket
 * and the event, and the decoded fields are filled on the fresh instance. Start opens the socket
 * and must come before Stop. Stop closes the socket and nulls it, so a blocked Receive throws, the
 * catch swallows the exception, and the loop ends once the field is null. An Inform is
 * acknowledged by sending the decoded message back as a Response.
 */
namespace SnmpSource
{
    /// <summary>
    /// Listens for SNMP traps on a UDP port; each trap received is handed on as a Trap of its own.
    /// </summary>
    public class Trap
    {
        /// <summary>
        /// Raised on the listener thread, not the thread that called Start, so UI handlers must
        /// marshal back themselves.
        /// </summary>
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
            socket = new System.Net.Sockets.UdpClient(Port);
            // A background thread does not keep the process alive after the last foreground thread
            // ends.
            new System.Threading.Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            socket.Close();
            socket = null;
        }

        private System.Net.Sockets.UdpClient socket;

        /// <summary>Receives traps until Stop; answers an Inform with a Response.</summary>
        private void Listen()
        {
            // The socket field doubles as the stop signal. Stop sets it to null, and the loop ends
            // on its next check.
            while (socket != null)
            {
                try
                {
                    System.Net.IPEndPoint ep = null;
                    // Receive fills ep with the sender's address, which becomes Source and is the
                    // target of the Inform reply.
                    System.Byte[] r = socket.Receive(ref ep);
                    System.Int32 pos = 0;
                    // pos is the read offset into the datagram. The outer message is a sequence of
                    // version, community and PDU at indices 0, 1 and 2.
                    SnmpValue m = SnmpValue.Decode(r, ref pos);
                    SnmpSequenceValue pdu = (SnmpSequenceValue)SnmpPdu.At(m, 2);
                    // Version is the raw SNMP version field, so v1 gives 0 and v2c gives 1.
                    Trap t = new Trap(Port) { Source = ep.Address.ToString(), Community = SnmpPdu.At(m, 1).ToString(), Version = SnmpPdu.Num(m, 0) };
                    // 0xA4 is the SNMPv1 Trap-PDU tag. Its children are enterprise, agent address,
                    // generic trap, specific trap, time stamp and bindings, and the agent address
                    // at index 1 is skipped.
                    if (pdu.Tag == 0xA4)
                    {
                        t.Enterprise = SnmpPdu.At(pdu, 0).ToString();
                        t.Generic = SnmpPdu.Num(pdu, 2);
                        t.Specific = SnmpPdu.Num(pdu, 3);
                        t.UpTime = ((SnmpCounterValue)SnmpPdu.At(pdu, 4)).RawValue;
                        t.Variables = SnmpPdu.Bindings(SnmpPdu.At(pdu, 5));
                    }
                    else
                    {
                        // In a v2c trap or Inform, the bindings follow request id, error status
                        // and error index. The first two bindings carry the uptime and the trap
                        // OID, and item 1 of each pair is the value.
                        t.Variables = SnmpPdu.Bindings(SnmpPdu.At(pdu, 3));
                        t.UpTime = ((SnmpCounterValue)((SnmpVarBinding)t.Variables.Items[0]).RawBindings.Items[1]).RawValue;
                        t.TrapOid = ((SnmpVarBinding)t.Variables.Items[1]).RawBindings.Items[1].ToString();
                        // Removes the uptime and trap-OID bindings so Variables holds only the
                        // payload bindings.
                        t.Variables.Items.RemoveRange(0, 2);
                        // 0xA6 is an InformRequest. Changing the tag to 0xA2, a Response, and
                        // re-encoding the same message keeps the request id, so the sender can
                        // match the acknowledgement.
                        if (pdu.Tag == 0xA6)
                        {
                            pdu.Tag = 0xA2;
                            r = m.Encode();
                            socket.Send(r, r.Length, ep);
                        }
                    }
                    // Reached only for datagrams that decoded without throwing. A malformed or
                    // unexpected datagram throws before this point and is dropped silently by the
                    // catch.
                    TrapReceived?.Invoke(t);
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
