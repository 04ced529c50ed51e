using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Bramelor.UI
{
    public static class CursorLoader
    {
        [DllImport("user32.dll")]
        private static extern IntPtr LoadCursorFromFile(string lpFileName);

        /// <summary>
        /// Loads a cursor from a <see cref="Stream"/>
        /// </summary>
        /// <param name="inputStream">stream contains cursor as file</param>
        /// <returns>cur cursor</returns>
        public static System.Windows.Forms.Cursor LoadCursorFrom(Stream inputStream)
        {
            // Reads from the current position assuming the whole stream arrives in one Read; a
            // short read leaves trailing zeros.
            byte[] cursorBytes = new byte[inputStream.Length];
            inputStream.Read(cursorBytes, 0, cursorBytes.Length);

            return LoadCursorFrom(cursorBytes);
        }
        /// <summary>
        /// Loads a cursor from a byte array
        /// </summary>
        /// <param name="buffer">bytes of embeded cursor file</param>
        /// <returns>cur cursor</returns>
        public static System.Windows.Forms.Cursor LoadCursorFrom(byte[] buffer)
        {
            // The Win32 loader takes only a file path, so the bytes go through a temp file.
            string path = Path.GetTempFileName();

            FileStream tempCursor = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);

            try
            {
                tempCursor.Write(buffer, 0, buffer.Length);
                // Closed before loading so the file is fully written and no longer held with
                // FileShare.None.
                tempCursor.Close();

                File.SetAttributes(path, FileAttributes.Temporary);

                IntPtr curHandle = LoadCursorFromFile(path);

                return new System.Windows.Forms.Cursor(curHandle);
            }
            finally
            {
                if (tempCursor != null)
                    tempCursor.Dispose();

                // The temp file is removed whether or not loading succeeded.
                File.Delete(path);
            }
        }
    }
}
