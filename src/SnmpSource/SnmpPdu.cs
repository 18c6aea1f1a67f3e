namespace SnmpSource
{
    /// <summary>
    /// Sends SNMP requests (v1, v2c, v3) to one agent over UDP and reads the answers.
    /// </summary>
    public class SnmpPdu
    {
        public System.String Host = "127.0.0.1";
        public System.Int32 Port = 161;
        public System.String Community = "public";
        /// <summary>Message version: 0 = v1, 1 = v2c, 3 = v3.</summary>
        public System.Int32 Version;
        /// <summary>Milliseconds to wait for an answer before a retry.</summary>
        public System.Int32 Timeout = 5000;
        public System.Int32 Retries = 1;
        public System.Int32 MaxRepetitions = 10;
        public System.String UserName;
        public System.String ContextName = "";
        public System.String AuthPassword;
        public System.String PrivPassword;
        public System.Byte[] EngineId;
        public SnmpV3AuthenticationMethods AuthMethod;
        public SnmpV3EncryptionMethods EncryptionMethod;
        public SnmpV3AuthenticationEncryptionFlags Flags;
        /// <summary>Error status and index of the last answer.</summary>
        public System.Int32 ErrorStatus;
        public System.Int32 ErrorIndex;

        public SnmpVarCollection Get(params System.String[] oids)
        {
            throw new System.NotImplementedException();
        }

        public SnmpVarCollection GetNext(params System.String[] oids)
        {
            throw new System.NotImplementedException();
        }

        public SnmpVarCollection GetBulk(System.Int32 nonRepeaters, System.Int32 maxRepetitions, params System.String[] oids)
        {
            throw new System.NotImplementedException();
        }

        internal SnmpVarCollection Set(System.String oid, SnmpValue value)
        {
            throw new System.NotImplementedException();
        }

        public SnmpVarCollection Walk(System.String oid)
        {
            throw new System.NotImplementedException();
        }

        public void Stop()
        {
            throw new System.NotImplementedException();
        }

        public System.Byte[] Discover()
        {
            throw new System.NotImplementedException();
        }

        public static System.String ErrorText(System.Int32 errorStatus)
        {
            throw new System.NotImplementedException();
        }
    }
}
