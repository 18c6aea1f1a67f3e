using System;

namespace MibReader.mibs
{
    public class SnmpDateAndTime
    {
        public byte[] byteArr;
        public System.String dateStr;
    }
}
