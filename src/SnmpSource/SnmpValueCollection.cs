namespace SnmpSource
{
    internal partial class SnmpValueCollection : System.Collections.ICollection, System.Collections.IEnumerable
    {
        internal System.Collections.ArrayList Items;
    }
}
