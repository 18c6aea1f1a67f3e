/*
 * Ties this type to MibLicenseProvider for LicenseManager checks and keeps its licence parameters
 * as XML.
 */
using System.ComponentModel;

namespace MibReader
{
    /// <summary>
    /// Holds the licensing parameters of the application.
    /// </summary>
    [LicenseProvider(typeof(MibLicenseProvider))]
    public class MibViewerLic
    {
        /// <summary>
        /// Holds an RSAKeyValue plus design-time and runtime signature elements.
        /// </summary>
        internal const string LicenseXml = "<LicenseParameters><RSAKeyValue><Modulus>YOUR_RSA_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>YOUR_DESIGN_SIGNATURE</DesignSignature><RuntimeSignature>YOUR_RUNTIME_SIGNATURE</RuntimeSignature></LicenseParameters>";
    }
}
