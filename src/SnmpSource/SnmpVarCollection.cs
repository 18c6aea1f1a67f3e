namespace SnmpSource
{
    public partial class SnmpVarCollection : System.Collections.ICollection, System.Collections.IEnumerable
    {
        internal System.Collections.ArrayList Items;
    }
}
