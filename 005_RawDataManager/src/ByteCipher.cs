/// <summary>
/// Decrypts data in place and returns the same array: key[0], key[2] and the length seed a linear
/// congruential generator, and each step of it yields two mask bytes, low byte first. Each byte is
/// XORed with key[1], the previous ciphertext byte plus 3, and one mask byte.
/// </summary>
internal static class ByteCipher
{
    public static byte[] Decrypt(byte[] key, byte[] data)
    {
        byte salt = key[1];
        int length = data.Length;
        byte previous = (byte)(length + 11 ^ salt + 7);
        uint state = (uint)(key[0] | key[2] << 8) + (uint)(previous << 3);
        ushort random = 0;
        for (int index = 0; index < length; index++)
        {
            if ((index & 1) == 0)
            {
                state = state * 214013u + 2531011u;
                random = (ushort)(state >> 16);
            }
            byte mask = (byte)random;
            random >>= 8;
            byte current = data[index];
            data[index] = (byte)(current ^ salt ^ (int)(byte)((int)previous + 3) ^ mask);
            previous = current;
        }
        return data;
    }
}
