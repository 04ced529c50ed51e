/*
 * Maps integer ids to strings read from an embedded resource and caches each result. On the first
 * miss it opens the resource and reads a header. Each id is XORed into a stream offset where its
 * record sits: an optional key, then a length word, then bytes that go through ByteCipher.Decrypt.
 * When the calling assembly has a public key token, those bytes are also XORed with the token.
 * Once 904 strings are cached, the reader and key state are released.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class ResourceStrings
{
	private static BinaryReader reader;

	private static byte[] sharedKey;

	private static short fixedKeyLength;

	private static bool useKeyText;

	private static byte[] publicKeyToken;

	private static readonly Dictionary<int, string> cache =
		new Dictionary<int, string>(904);

	/// <summary>
	/// Synchronized lets only one caller at a time move the shared reader position or add to the
	/// cache.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static string ResolveString(int id)
	{
		string text;
		if (!cache.TryGetValue(id, out text))
		{
			if (reader == null)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				Assembly callingAssembly = Assembly.GetCallingAssembly();
				Stream stream = executingAssembly.GetManifestResourceStream(
					"\u2003\u200A\u2008\u2009\u2003\u2000\u2009\u2004\u200B\u200A\u2004\u2002\u2002\u2000");
				// The encoded resource is not part of the sources. Without it every id yields its
				// key-text form with no record behind it (length 0): a placeholder made from the id,
				// never the text.
				useKeyText = stream == null;
				if (useKeyText)
				{
					return string.Intern((id ^ 936568).ToString("X"));
				}

				reader = new BinaryReader(stream);
				// A nonzero value means one key of that many bytes for every record. Zero means a
				// key length follows, and a length of -1 makes each record carry its own.
				short headerLength = (short) (reader.ReadInt16() ^ -1090);
				if (headerLength == 0)
				{
					fixedKeyLength = (short) (reader.ReadInt16() ^ 23732);
				}
				else
				{
					sharedKey = reader.ReadBytes((int) headerLength);
				}

				AssemblyName name = callingAssembly.GetName();
				publicKeyToken = name.GetPublicKeyToken();
				if (publicKeyToken != null && publicKeyToken.Length == 0)
				{
					publicKeyToken = null;
				}
			}

			int offset = id ^ -1196774603;
			reader.BaseStream.Position = (long) offset;
			byte[] key = sharedKey;
			if (key == null)
			{
				short keyLength;
				if (fixedKeyLength == -1)
				{
					keyLength = (short) (reader.ReadInt16() ^ 19308 ^ offset);
				}
				else
				{
					keyLength = fixedKeyLength;
				}

				key = ((keyLength != 0) ? reader.ReadBytes((int) keyLength) : null);
			}

			int length = reader.ReadInt32() ^ offset ^ 1927791133;
			// The top bit of the stored length flags one-byte characters and is masked off before
			// the length is used.
			bool isSingleByte = (length & -2147483648) != 0;
			if (isSingleByte)
			{
				length &= 2147483647;
			}

			byte[] data = ByteCipher.Decrypt(key, reader.ReadBytes(length));
			if ((publicKeyToken != null) != useKeyText)
			{
				for (int i = 0; i < length; i++)
				{
					byte b = publicKeyToken[i & 7];
					// Each token byte is rotated left by 3 bits, so 0x81 becomes 0x0C. Token bytes
					// repeat by index & 7.
					b = (byte) (b << 3 | b >> 5);
					data[i] ^= b;
				}
			}

			if (isSingleByte && !useKeyText)
			{
				char[] chars = new char[length];
				for (int j = 0; j < length; j++)
				{
					chars[j] = (char) data[j];
				}

				text = new string(chars);
			}
			else
			{
				text = Encoding.Unicode.GetString(data, 0, data.Length);
			}

			if (useKeyText)
			{
				text = (id + length ^ 936568).ToString("X");
			}

			text = string.Intern(text);
			cache.Add(id, text);
			if (cache.Count == 904)
			{
				reader.Close();
				reader = null;
				publicKeyToken = null;
				sharedKey = null;
			}
		}

		return text;
	}

	public static string GetString(int id) => ResolveString(id);

	public static string aah(int id) => ResolveString(id);
}
