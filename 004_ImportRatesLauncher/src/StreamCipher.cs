/// <summary>
/// XORs data in place with a keystream seeded from key bytes 0 to 2 and the data length, and
/// returns the same array. Each output byte also mixes in the previous input byte, and each linear
/// congruential step yields two keystream bytes. The key needs at least three bytes.
/// </summary>
internal static class StreamCipher
{
	public static byte[] ApplyKeystream(byte[] key, byte[] data)
	{
		byte keyByte = key[1];
		int length = data.Length;
		byte previous = (byte)((length + 11) ^ (keyByte + 7));
		uint state = ((uint)key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
		ushort pool = 0;
		for (int index = 0; index < length; index++) {
			if ((index & 1) == 0) {
				state = state * 214013u + 2531011u;
				pool = (ushort)(state >> 16);
			}
			byte random = (byte)pool;
			pool >>= 8;
			byte current = data[index];
			data[index] = (byte)(current ^ keyByte ^ (previous + 3) ^ random);
			previous = current;
		}
		return data;
	}
}
