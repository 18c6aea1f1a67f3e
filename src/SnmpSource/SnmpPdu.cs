/*
 * Builds SNMP request messages as BER bytes, sends them over UDP to Host and Port, and decodes the
 * matching answer into an SnmpVarCollection. Get, GetNext, GetBulk, Set and Discover all go
 * through Request, which picks the community form or the v3 form from Version. Walk repeats
 * GetNext or GetBulk until the subtree ends. For v3, the agent's engine ID, boots and time are
 * learned from answers and kept in fields, and the localised keys are cached until the settings
 * they came from change. Each answer overwrites ErrorStatus and ErrorIndex.
 */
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
            return Request(0xA0, 0, 0, oids, null);
        }

        public SnmpVarCollection GetNext(params System.String[] oids)
        {
            return Request(0xA1, 0, 0, oids, null);
        }

        /// <summary>
        /// nonRepeaters and maxRepetitions fill the two PDU fields that the other request types
        /// send as zero.
        /// </summary>
        public SnmpVarCollection GetBulk(System.Int32 nonRepeaters, System.Int32 maxRepetitions, params System.String[] oids)
        {
            return Request(0xA5, nonRepeaters, maxRepetitions, oids, null);
        }

        internal SnmpVarCollection Set(System.String oid, SnmpValue value)
        {
            return Request(0xA3, 0, 0, new System.String[] { oid }, value);
        }

        /// <summary>
        /// Each round asks for the entries after the last OID seen: GetNext for v1, or GetBulk of
        /// MaxRepetitions otherwise. The walk ends on an error status, on an empty answer, on Stop,
        /// or on a binding whose OID leaves the subtree or whose value decodes as
        /// SnmpDisplayStringValue (NULL or tags 0x80 to 0x82); that binding is left out.
        /// </summary>
        public SnmpVarCollection Walk(System.String oid)
        {
            stopped = false;
            SnmpVarCollection all = new SnmpVarCollection();
            for (System.String next = oid; !stopped; )
            {
                SnmpVarCollection r = Version == 0 ? GetNext(next) : GetBulk(0, MaxRepetitions, next);
                if (ErrorStatus != 0 || r.Count == 0)
                {
                    break;
                }
                foreach (SnmpVarBinding b in r.Items)
                {
                    next = b.RawBindings.Items[0].ToString();
                    // The prefix includes the dot, so walking 1.3.6.1.2.1.1 stops at
                    // 1.3.6.1.2.1.10.0 rather than taking it as inside.
                    if (!next.StartsWith(oid + ".") || b.RawBindings.Items[1] is SnmpDisplayStringValue)
                    {
                        return all;
                    }
                    all.Items.Add(b);
                }
            }
            return all;
        }

        /// <summary>
        /// Only sets a flag that Walk checks before each round, so a round already sent still
        /// finishes. The field is volatile, so a call from another thread is seen.
        /// </summary>
        public void Stop()
        {
            stopped = true;
        }

        /// <summary>
        /// Sends an unauthenticated request with no bindings and an empty engine ID. Request reads
        /// the agent's engine ID, boots and time from the answer's security parameters, and returns
        /// the report instead of throwing it. synced is set first so the time sent rests on a known
        /// start.
        /// </summary>
        public System.Byte[] Discover()
        {
            EngineId = new System.Byte[0];
            synced = System.DateTime.Now;
            Request(0xA0, 0, 0, new System.String[0], null);
            return EngineId;
        }

        /// <summary>
        /// Codes 0 to 18 are named from ErrorNames, so 2 gives noSuchName; any other code gives
        /// "error " followed by the number.
        /// </summary>
        public static System.String ErrorText(System.Int32 errorStatus)
        {
            return errorStatus >= 0 && errorStatus < ErrorNames.Length ? ErrorNames[errorStatus] : "error " + errorStatus;
        }

        private static readonly System.String[] ErrorNames = { "noError", "tooBig", "noSuchName", "badValue", "readOnly", "genErr", "noAccess", "wrongType", "wrongLength", "wrongEncoding", "wrongValue", "noCreation", "inconsistentValue", "resourceUnavailable", "commitFailed", "undoFailed", "authorizationError", "notWritable", "inconsistentName" };
        /// <summary>
        /// A report OID 1.3.6.1.6.3.15.1.1.N.0 maps to entry N-1.
        /// </summary>
        private static readonly System.String[] UsmStats = { "usmStatsUnsupportedSecLevels", "usmStatsNotInTimeWindows", "usmStatsUnknownUserNames", "usmStatsUnknownEngineIDs", "usmStatsWrongDigests", "usmStatsDecryptionErrors" };
        /// <summary>
        /// Shared by all instances and advanced with Interlocked, so concurrent requests draw
        /// different values.
        /// </summary>
        private static System.Int32 requestId;
        private static System.Int32 saltCounter;
        private volatile System.Boolean stopped;
        /// <summary>Engine boots and time of the agent, as known at the moment synced.</summary>
        private System.Int32 boots;
        private System.Int32 time;
        private System.DateTime synced;
        /// <summary>Localised keys, and the settings they were made from.</summary>
        private System.Byte[] authKey;
        private System.Byte[] privKey;
        private System.String keyed;

        /// <summary>Sends one request of the PDU type given (v1, v2c or v3), with retries, and returns the answer's var bindings.</summary>
        private SnmpVarCollection Request(System.Int32 type, System.Int32 nonRep, System.Int32 maxRep, System.String[] oids, SnmpValue value)
        {
            if (!SnmpStartupState.Initialized)
            {
                requestId = saltCounter = new System.Random().Next(0x10000000);
                SnmpStartupState.Initialized = true;
            }
            System.Int32 id = System.Threading.Interlocked.Increment(ref requestId);
            System.Byte[][] vbs = new System.Byte[oids.Length][];
            for (System.Int32 i = 0; i < oids.Length; i++)
            {
                // Each binding is SEQUENCE { OID, value }; requests other than Set send the
                // SnmpDisplayStringValue named NULL as the value.
                vbs[i] = SnmpValue.Tlv(0x30, new SnmpObjectIdValue { RawId = oids[i] }.Encode(), (value ?? new SnmpDisplayStringValue { RawName = "NULL" }).Encode());
            }
            // In GetBulk, nonRep and maxRep are non-repeaters and max-repetitions; in other PDUs
            // those places hold error status and error index, sent as 0.
            System.Byte[] msg = SnmpValue.Tlv(type, Int(id), Int(nonRep), Int(maxRep), SnmpValue.Tlv(0x30, vbs));
            // A request with no OIDs is the discovery probe: it goes unauthenticated, and its
            // report answer is not treated as an error.
            System.Boolean discovering = oids.Length == 0;
            if (Version == 3)
            {
                // Before the first real v3 request, or once the engine ID is empty, a discovery
                // round fetches the engine ID, boots and time.
                if (!discovering && (EngineId == null || EngineId.Length == 0 || synced == default(System.DateTime)))
                {
                    Discover();
                }
                // Flags & 3 gives 0 (noAuthNoPriv), 1 (authNoPriv) or 3 (authPriv); discovery
                // always uses 0.
                System.Int32 level = discovering ? 0 : (System.Int32)Flags & 3;
                System.String keys = level + AuthMethod.ToString() + AuthPassword + "\n" + PrivPassword + System.BitConverter.ToString(EngineId);
                // Deriving a key hashes 1 MB, so keys are made again only when the level, method,
                // passwords or engine ID change.
                if (keys != keyed)
                {
                    authKey = level > 0 ? Key(AuthPassword) : null;
                    privKey = level == 3 ? Key(PrivPassword) : null;
                    keyed = keys;
                }
                System.Byte[] salt = new System.Byte[level == 3 ? 8 : 0];
                // Scoped PDU: the engine ID as context engine ID, the context name, then the PDU.
                msg = SnmpValue.Tlv(0x30, SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, EngineId), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, SnmpValue.Latin1.GetBytes(ContextName)), msg);
                if (level == 3)
                {
                    System.Int32 n = System.Threading.Interlocked.Increment(ref saltCounter);
                    for (System.Int32 i = 0; i < 4; i++)
                    {
                        // The salt is boots big-endian in the first four octets and a process-wide
                        // counter in the last four; boots 2 gives 00 00 00 02 first. The salt is
                        // also sent as the privacy parameters.
                        salt[i] = (System.Byte)(boots >> 24 - 8 * i);
                        salt[i + 4] = (System.Byte)(n >> 24 - 8 * i);
                    }
                    // With privacy, the encrypted scoped PDU replaces it as one OCTET STRING.
                    msg = SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, Des(privKey, salt, msg, true));
                }
                // Security parameters are the engine ID, boots, time advanced by the seconds since
                // synced, the user name, 12 zero octets as the digest placeholder when
                // authenticating, and the salt.
                System.Byte[] sec = SnmpValue.Tlv(0x30, SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, EngineId), Int(boots), Int(time + (System.Int32)(System.DateTime.Now - synced).TotalSeconds), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, SnmpValue.Latin1.GetBytes(UserName)), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, new System.Byte[level > 0 ? 12 : 0]), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, salt));
                // Header: message ID equal to the request ID, maximum size 65507, flags of the
                // level with Reportable set, and security model 3. The security parameters follow
                // as an OCTET STRING.
                msg = SnmpValue.Tlv(0x30, Int(3), SnmpValue.Tlv(0x30, Int(id), Int(65507), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, new System.Byte[] { (System.Byte)(level | (System.Int32)SnmpV3AuthenticationEncryptionFlags.Reportable) }), Int(3)), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, sec), msg);
                if (level > 0)
                {
                    // Signing comes after every field is in place, because the digest covers the
                    // whole message; Sign finds the 12 zero octets and overwrites them.
                    Sign(msg, authKey, new System.Byte[12]);
                }
            }
            else
            {
                msg = SnmpValue.Tlv(0x30, Int(Version), SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, SnmpValue.Latin1.GetBytes(Community)), msg);
            }
            using (System.Net.Sockets.UdpClient c = new System.Net.Sockets.UdpClient(Host, Port))
            {
                c.Client.ReceiveTimeout = Timeout;
                // Retries + 1 sends in all. A receive timeout raises SocketException, which leads
                // to the next send; after the last send, TimeoutException is thrown.
                for (System.Int32 i = 0; i <= Retries; i++)
                {
                    try
                    {
                        c.Send(msg, msg.Length);
                        // Answers with a different ID, such as late replies to an earlier attempt,
                        // are skipped and the socket is read again.
                        while (true)
                        {
                            System.Net.IPEndPoint ep = null;
                            System.Byte[] r = c.Receive(ref ep);
                            System.Int32 pos = 0;
                            SnmpValue m = SnmpValue.Decode(r, ref pos);
                            // The PDU is entry 2 of a community message, and entry 3 (the scoped
                            // PDU or its ciphertext) of a v3 message.
                            SnmpValue pdu = At(m, Version == 3 ? 3 : 2);
                            if (Version != 3)
                            {
                                if (Num(pdu, 0) == id)
                                {
                                    return Answer(pdu);
                                }
                                continue;
                            }
                            if (Num(At(m, 1), 0) != id)
                            {
                                continue;
                            }
                            pos = 0;
                            // Every v3 answer refreshes the engine ID, boots and time, which is
                            // how Discover learns them; synced records when, for the time estimate
                            // in later requests.
                            SnmpValue sec = SnmpValue.Decode(Bytes(At(m, 2)), ref pos);
                            EngineId = Bytes(At(sec, 0));
                            boots = Num(sec, 1);
                            time = Num(sec, 2);
                            synced = System.DateTime.Now;
                            System.Int32 flags = Bytes(At(At(m, 1), 2))[0];
                            // When the agent set the auth flag, Sign zeroes the received digest
                            // inside r, recomputes it and compares it with the copy taken from the
                            // security parameters.
                            if ((flags & 1) != 0 && !Sign(r, authKey, Bytes(At(sec, 4))))
                            {
                                throw new System.Exception("The answer's digest is wrong");
                            }
                            if ((flags & 2) != 0)
                            {
                                pos = 0;
                                // The agent's salt comes from its privacy parameters; the
                                // decrypted octets are then decoded as the scoped PDU.
                                pdu = SnmpValue.Decode(Des(privKey, Bytes(At(sec, 5)), Bytes(pdu), false), ref pos);
                            }
                            pdu = At(pdu, 2);
                            // 0xA8 is a Report. Outside discovery it becomes an exception naming
                            // the usmStats counter: OID 1.3.6.1.6.3.15.1.1.3.0 has '3' at index 19
                            // and gives usmStatsUnknownUserNames.
                            if (((SnmpSequenceValue)pdu).Tag == 0xA8 && !discovering)
                            {
                                SnmpVarBinding b = (SnmpVarBinding)Answer(pdu).Items[0];
                                System.String oid = b.RawBindings.Items[0].ToString();
                                throw new System.Exception((oid.StartsWith("1.3.6.1.6.3.15.1.1.") ? UsmStats[oid[19] - '1'] : oid) + " (" + oid + " = " + b.RawBindings.Items[1] + ")");
                            }
                            return Answer(pdu);
                        }
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                    }
                }
            }
            throw new System.TimeoutException("No answer from " + Host + ":" + Port);
        }

        /// <summary>Takes error status, error index and var bindings from an answer PDU.</summary>
        private SnmpVarCollection Answer(SnmpValue pdu)
        {
            // Entry 0 of the PDU is the request ID, entries 1 and 2 are error status and error
            // index, and entry 3 is the binding list.
            ErrorStatus = Num(pdu, 1);
            ErrorIndex = Num(pdu, 2);
            return Bindings(At(pdu, 3));
        }

        internal static SnmpVarCollection Bindings(SnmpValue list)
        {
            SnmpVarCollection r = new SnmpVarCollection();
            foreach (SnmpSequenceValue vb in ((SnmpSequenceValue)list).Entries)
            {
                r.Items.Add(new SnmpVarBinding { RawBindings = vb.Entries });
            }
            return r;
        }

        internal static SnmpValue At(SnmpValue sequence, System.Int32 i)
        {
            return (SnmpValue)((SnmpSequenceValue)sequence).Entries.Items[i];
        }

        internal static System.Int32 Num(SnmpValue sequence, System.Int32 i)
        {
            return ((SnmpIntegerValue)At(sequence, i)).RawNumber;
        }

        private static System.Byte[] Int(System.Int32 v)
        {
            return SnmpValue.Tlv(MibReader.mibs.ASNTypes.ASN_INTEGER, SnmpValue.Int(v));
        }

        private static System.Byte[] Bytes(SnmpValue octets)
        {
            // Latin-1 maps each octet 0 to 255 to one character and back, so the text turns back
            // into the octets.
            return SnmpValue.Latin1.GetBytes(octets.ToString());
        }

        /// <summary>Password to key (1 MB of the password hashed) localised to EngineId.</summary>
        private System.Byte[] Key(System.String password)
        {
            // MD5 unless AuthMethod is SHA, so a key is 16 or 20 octets, enough for the 16 that
            // Des reads from the priv key.
            System.Security.Cryptography.HashAlgorithm h = AuthMethod == SnmpV3AuthenticationMethods.SHA ? (System.Security.Cryptography.HashAlgorithm)System.Security.Cryptography.SHA1.Create() : System.Security.Cryptography.MD5.Create();
            System.Byte[] p = SnmpValue.Latin1.GetBytes(password);
            System.Byte[] b = new System.Byte[1048576];
            for (System.Int32 i = 0; i < b.Length; i++)
            {
                // The password must not be empty, because its length is the divisor.
                b[i] = p[i % p.Length];
            }
            System.Byte[] k = h.ComputeHash(b);
            return h.ComputeHash(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(System.Linq.Enumerable.Concat(k, EngineId), k)));
        }

        /// <summary>Puts the HMAC-96 of msg into its authentication parameters (found as 04 0C auth); tells whether it equals auth.</summary>
        private System.Boolean Sign(System.Byte[] msg, System.Byte[] key, System.Byte[] auth)
        {
            // Scans from the start for an OCTET STRING header 04 0C followed by the 12 octets of
            // auth. When sending, these are the zero placeholder; when receiving, they are the
            // digest the agent sent.
            System.Int32 at = 2;
            while (msg[at - 2] != 4 || msg[at - 1] != 12 || !System.Linq.Enumerable.SequenceEqual(System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(msg, at), 12), auth))
            {
                at++;
            }
            // The HMAC is computed over the message with that field zeroed, then its first 12
            // octets are written in. When auth was the received digest, the final comparison shows
            // whether they match.
            System.Array.Clear(msg, at, 12);
            System.Security.Cryptography.HMAC mac = AuthMethod == SnmpV3AuthenticationMethods.SHA ? (System.Security.Cryptography.HMAC)new System.Security.Cryptography.HMACSHA1(key) : new System.Security.Cryptography.HMACMD5(key);
            System.Array.Copy(mac.ComputeHash(msg), 0, msg, at, 12);
            return System.Linq.Enumerable.SequenceEqual(System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(msg, at), 12), auth);
        }

        /// <summary>DES-CBC with the first 8 octets of the key; the IV is the next 8 octets XOR the salt.</summary>
        private static System.Byte[] Des(System.Byte[] key, System.Byte[] salt, System.Byte[] data, System.Boolean encrypt)
        {
            System.Byte[] k = new System.Byte[8];
            System.Byte[] iv = new System.Byte[8];
            for (System.Int32 i = 0; i < 8; i++)
            {
                k[i] = key[i];
                // Key octets 0 to 7 form the DES key, and octets 8 to 15 XORed with the salt form
                // the IV, so key needs at least 16 octets and salt 8.
                iv[i] = (System.Byte)(key[i + 8] ^ salt[i]);
            }
            // Padding is off, so data is filled with zeros up to whole 8-octet blocks, e.g. 13
            // octets become 16. After decryption those octets remain, and Decode reads only as far
            // as the plaintext's BER length.
            System.Array.Resize(ref data, (data.Length + 7) / 8 * 8);
            System.Security.Cryptography.DESCryptoServiceProvider d = new System.Security.Cryptography.DESCryptoServiceProvider { Padding = System.Security.Cryptography.PaddingMode.None };
            return (encrypt ? d.CreateEncryptor(k, iv) : d.CreateDecryptor(k, iv)).TransformFinalBlock(data, 0, data.Length);
        }
    }
}
