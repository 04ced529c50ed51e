using System;
using System.Globalization;
using System.Linq;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// An IPv4 address, or a block of addresses given as address/prefix length, e.g.
    /// "10.1.0.0/16". A single address has prefix length 32.
    /// </summary>
    public class IpAddresses
    {
        private readonly byte[] _octets;
        private readonly int _prefixLength;

        public IpAddresses(byte[] octets, int prefixLength)
        {
            _octets = octets;
            _prefixLength = prefixLength;
        }

        public byte[] Octets
        {
            get { return (byte[])_octets.Clone(); }
        }

        public int PrefixLength
        {
            get { return _prefixLength; }
        }

        /// <summary>
        /// Reads "a.b.c.d" or "a.b.c.d/n" with four octets 0-255 and n 0-32. On failure error
        /// says what is wrong.
        /// </summary>
        public static bool TryParse(string text, out IpAddresses addresses, out string error)
        {
            addresses = null;
            error = null;
            string[] parts = (text ?? string.Empty).Trim().Split('/');
            int prefixLength = 32;
            if (parts.Length > 2 || (parts.Length == 2 && !TryParseNumber(parts[1], 32, out prefixLength)))
            {
                error = "The prefix length after '/' must be a number from 0 to 32.";
                return false;
            }
            string[] octets = parts[0].Split('.');
            int octet = 0;
            if (octets.Length != 4 || octets.Any(x => !TryParseNumber(x, 255, out octet)))
            {
                error = "An IP address is four numbers from 0 to 255 separated by dots.";
                return false;
            }
            addresses = new IpAddresses(octets.Select(x => byte.Parse(x, CultureInfo.InvariantCulture)).ToArray(), prefixLength);
            return true;
        }

        private static bool TryParseNumber(string text, int max, out int value)
        {
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value) && value <= max;
        }

        /// <summary>
        /// The address as written, or with every octet three digits wide when fixedWidth is set;
        /// the prefix length follows only for a block.
        /// </summary>
        public string ToString(bool fixedWidth)
        {
            string address = string.Join(".", _octets.Select(x => x.ToString(fixedWidth ? "000" : "0", CultureInfo.InvariantCulture)).ToArray());
            return _prefixLength == 32 ? address : address + "/" + _prefixLength.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return ToString(false);
        }
    }
}
