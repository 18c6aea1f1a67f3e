namespace MibReader
{
    internal partial class ProductLicense : System.ComponentModel.License
    {
        internal System.String Holder;
        internal System.UInt16 Edition;
        internal System.String Product;
    }
}
