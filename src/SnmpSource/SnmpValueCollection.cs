/*
 * Wraps an ArrayList and forwards each ICollection member to it, so count, copying and enumeration
 * follow the list's order. Items is internal, so code in the assembly adds and indexes entries
 * directly instead of going through the interface.
 */
namespace SnmpSource
{
    internal partial class SnmpValueCollection : System.Collections.ICollection, System.Collections.IEnumerable
    {
        internal System.Collections.ArrayList Items = new System.Collections.ArrayList();

        public System.Int32 Count
        {
            get { return Items.Count; }
        }

        public System.Boolean IsSynchronized
        {
            get { return Items.IsSynchronized; }
        }

        public System.Object SyncRoot
        {
            get { return Items.SyncRoot; }
        }

        public void CopyTo(System.Array array, System.Int32 index)
        {
            Items.CopyTo(array, index);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
