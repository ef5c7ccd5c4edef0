using System;
using System.Text;

namespace TemplatWizard
{
    /// <summary>
    /// The program's own reversible scheme for the values it stores or sends (template logins and
    /// passwords, web options, URL parameters). Each UTF-8 byte is mixed with a running key and
    /// written as two hex digits, so the result is plain ASCII that is safe in XML and in URLs.
    /// </summary>
    public class Security
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("TemplatWizard");

        public static string Encrypt(string strText)
        {
            // A missing value is stored as an empty one.
            if (strText == null)
                return "";
            byte[] bytes = Encoding.UTF8.GetBytes(strText);
            StringBuilder sbResult = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
                sbResult.Append((bytes[i] ^ Mask(i)).ToString("X2"));
            return sbResult.ToString();
        }

        public static string Decrypt(string strText)
        {
            if (strText == null)
                return "";
            // A value that Encrypt did not make (odd length or not hex) is given back as it is.
            if (strText.Length % 2 != 0)
                return strText;
            byte[] bytes = new byte[strText.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int intValue;
                if (!int.TryParse(strText.Substring(2 * i, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out intValue))
                    return strText;
                bytes[i] = (byte)(intValue ^ Mask(i));
            }
            return Encoding.UTF8.GetString(bytes);
        }

        private static int Mask(int intPosition)
        {
            return (Key[intPosition % Key.Length] + 31 * intPosition) & 0xFF;
        }
    }
}
