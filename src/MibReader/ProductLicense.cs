/*
 * A License subclass that stores holder, edition, product and key text; LicenseKey returns the
 * stored key, and Dispose does nothing because the class holds no resources.
 */
namespace MibReader
{
    internal partial class ProductLicense : System.ComponentModel.License
    {
        internal System.String Holder;
        internal System.UInt16 Edition;
        internal System.String Product;
        internal System.String KeyText;

        internal ProductLicense(System.String holder, System.UInt16 edition, System.String product, System.String key)
        {
            Holder = holder;
            Edition = edition;
            Product = product;
            KeyText = key;
        }

        public override System.String LicenseKey
        {
            get { return KeyText; }
        }

        public override void Dispose()
        {
        }
    }
}
