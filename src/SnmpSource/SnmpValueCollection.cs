namespace SnmpSource
{
    internal partial class SnmpValueCollection : System.Collections.ICollection, System.Collections.IEnumerable
    {
        internal System.Collections.ArrayList Items = new System.Collections.ArrayList();

        public int Count
        {
            get { return Items.Count; }
        }

        public bool IsSynchronized
        {
            get { return Items.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return Items.SyncRoot; }
        }

        public void CopyTo(System.Array array, int index)
        {
            Items.CopyTo(array, index);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
