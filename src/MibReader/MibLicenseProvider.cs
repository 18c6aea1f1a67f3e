/*
 * Checks the stored licence key of MibViewerLic. A key is "data.signature", both base64: data is
 * the UTF-8 text "holder|edition|product", signed with RSA (SHA-1) together with the runtime or
 * design signature text of MibViewerLic.LicenseXml, and checked against its RSAKeyValue.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace MibReader
{
    /// <summary>
    /// Licence provider that verifies the stored key's signature.
    /// </summary>
    internal class MibLicenseProvider : LicenseProvider
    {
        internal static string KeyPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MibReader"), "License.key");

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            string key = File.Exists(KeyPath) ? File.ReadAllText(KeyPath).Trim() : null;
            ProductLicense license = Verify(key, context.UsageMode);
            if (license == null && allowExceptions)
            {
                throw new LicenseException(type, instance, "No valid licence key is registered.");
            }
            return license;
        }

        /// <summary>Stores a key for the next check.</summary>
        internal static void StoreKey(string key)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(KeyPath));
            File.WriteAllText(KeyPath, key);
        }

        /// <summary>Returns the licence the key carries, or null if its signature does not verify.</summary>
        internal static ProductLicense Verify(string key, LicenseUsageMode mode)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            try
            {
                XmlDocument parameters = new XmlDocument();
                parameters.LoadXml(MibViewerLic.LicenseXml);
                string signatureName = mode == LicenseUsageMode.Designtime ? "DesignSignature" : "RuntimeSignature";
                byte[] mark = Encoding.UTF8.GetBytes(parameters.DocumentElement[signatureName].InnerText);
                string[] parts = key.Split('.');
                byte[] data = Convert.FromBase64String(parts[0]);
                byte[] signed = new byte[data.Length + mark.Length];
                data.CopyTo(signed, 0);
                mark.CopyTo(signed, data.Length);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(parameters.DocumentElement["RSAKeyValue"].OuterXml);
                    if (parts.Length != 2 || !rsa.VerifyData(signed, new SHA1CryptoServiceProvider(), Convert.FromBase64String(parts[1])))
                    {
                        return null;
                    }
                }
                string[] fields = Encoding.UTF8.GetString(data).Split('|');
                return new ProductLicense(fields[0], ushort.Parse(fields[1]), fields[2], key);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
