using System;
using System.IO;
using System.ComponentModel;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Asynchronous <see cref="Bramelor.Application.Tests.AsyncCommand"/>.
    /// Copies file with given from source to destination.
    /// </summary>
    public class FileCopyCommand : AsyncCommand
    {
        #region Constructors / Destructors

        /// <summary>
        /// Constructor which also tells the worker where to get its work
        /// regarding the source and destination file paths
        /// </summary>
        /// <param name="srcFileName">the source file path</param>
        /// <param name="destFileName">the destination file path</param>
        public FileCopyCommand(string srcFileName, 
            string destFileName)
        {
            _srcFileName = srcFileName;
            _destFileName = destFileName;
        }
        #endregion // Constructors

        /// <summary>
        /// Inherited from <see href="Bramelor.Application.Tests.AsyncCommand"/>
        /// </summary>
        public override void Execute()
        {
            // A cancelled command reports completion without opening either file.
            if (_cancel)
            {
                PostCompleted(null, true);
                return;
            }
            // 1024 * 320 = 327,680 bytes per read. The same size is used for the destination
            // stream buffer.
            byte[] buffer = new byte[1024 * 320];
            FileStream srcFile = null, destFile = null;
            try
            {
                // Open source and destination streams
                // and issue asynchronous call to read
                // source.
                srcFile = File.Open(_srcFileName,
                    FileMode.Open, FileAccess.Read, FileShare.Read);
                // File.Create truncates an existing destination. WriteThrough sends each write
                // through to the disk.
                destFile = File.Create(_destFileName,
                    buffer.Length, FileOptions.WriteThrough);
                State state = new State
                {
                    ReadStream = srcFile,
                    ReadBuffer = buffer,
                    TotalBytesRead = 0,
                    WriteStream = destFile
                };
                // BeginRead returns immediately. All further reading, writing and completion
                // happen in ReadCallBack on a pool thread.
                srcFile.BeginRead(buffer, 0, buffer.Length,
                        new AsyncCallback(ReadCallBack), state);
            }
            catch (Exception e)
            {
                // The destination is deleted only when it was created. If File.Create itself
                // failed, there is nothing to remove.
                PostCompleted(e, false);
                if (srcFile != null)
                {
                    srcFile.Close();
                }
                if (destFile != null)
                {
                    destFile.Close();
                    // Delete destionation file because
                    // of copy error.
                    File.Delete(_destFileName);
                }
            }
        } // Execute()

        /// <summary>
        /// Asynchronous callback methods which writes
        /// read from source stream buffer to destionation
        /// stream contiguously until end of source stream
        /// is reached.
        /// </summary>
        /// <param name="result">asynchronous callback result</param>
        private void ReadCallBack(IAsyncResult result)
        {
            // Cancellation is checked before EndRead. The streams are closed and the partial
            // destination file is deleted.
            if (_cancel)
            {
                PostCompleted(null, true);
                var state1 = (State)result.AsyncState;
                Stream stream = state1.ReadStream;
                state1.ReadStream = null;
                stream.Close();
                stream = state1.WriteStream;
                state1.WriteStream = null;
                stream.Close();
                File.Delete(_destFileName);
                return;
            }
            // State is a struct, so each unboxing yields a copy. The Stream objects it refers to
            // are still shared.
            State state = (State)result.AsyncState;
            try
            {
                int bytesRead = state.ReadStream.EndRead(result);
                if (bytesRead > 0)
                {
                    state.TotalBytesRead += bytesRead;
                    state.WriteStream.Write(state.ReadBuffer,
                        0, bytesRead);
                    // Write has returned before the next read starts, so chunks reach the
                    // destination in source order.
                    state.ReadStream.BeginRead(state.ReadBuffer, 0,
                        state.ReadBuffer.Length,
                        new AsyncCallback(ReadCallBack), state);
                    if (state.ReadStream.Length != -1)
                    {
                        // Example: 655,360 of 1,310,720 bytes gives 50.
                        int progressPercentage = (int)((float)state.TotalBytesRead /
                            (float)state.ReadStream.Length * 100.0f);
                        // A null operation means completion was already posted, so no further
                        // progress is sent.
                        if (_asyncOperation != null)
                        {
                            _asyncOperation.Post(_progressChangedCallback,
                                new ProgressChangedEventArgs(progressPercentage, null));
                        }
                    }
                }
                else
                {
                    // The final 100 % is posted before PostCompleted, because after completion the
                    // operation accepts no more posts.
                    if (_asyncOperation != null)
                    {
                        _asyncOperation.Post(_progressChangedCallback,
                            new ProgressChangedEventArgs(100, null));
                    }
                    PostCompleted(null, false);
                    Stream stream = state.ReadStream;
                    state.ReadStream = null;
                    stream.Close();
                    stream = state.WriteStream;
                    state.WriteStream = null;
                    stream.Close();
                    // This runs after the streams are closed, so the flush on close cannot
                    // overwrite the copied last write time.
                    File.SetAttributes(_destFileName, File.GetAttributes(_srcFileName));
                    File.SetLastWriteTime(_destFileName, File.GetLastWriteTime(_srcFileName));
                }
            }
            catch (Exception e)
            {
                PostCompleted(e, false);
                if (state.ReadStream != null)
                {
                    state.ReadStream.Close();
                }
                if (state.WriteStream != null)
                    state.WriteStream.Close();
            }
        } // ReadCallBack()

        #region Private Properties

        /// <summary>
        /// State object which is passed to
        /// async callback methods.
        /// </summary>
        private struct State
        {
            public Stream ReadStream;
            public byte[] ReadBuffer;
            public int TotalBytesRead;
            public Stream WriteStream;
        } // struct State

        private string _srcFileName;
        private string _destFileName;

        #endregion // Private Properties
    } // class FileCopyCommand
}
