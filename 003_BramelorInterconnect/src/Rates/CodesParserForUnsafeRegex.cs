/*
 * Runs RatesParser.TryParseCodes on a thread-pool thread through an asynchronous delegate call and
 * allows it two seconds. The worker stores its own thread in _thread under _sync, so the caller
 * can abort it on timeout. _params carries the input in and the codes, error and success flag
 * back, and the caller reads them only after the wait completes.
 */
using System;
using System.Threading;

namespace Bramelor.Interconnect.Rates
{
    /// <summary>
    /// Runs code parsing with a time limit and aborts the worker thread
    /// when the regular expressions take too long.
    /// </summary>
    public class CodesParserForUnsafeRegex
    {


        /// <summary>
        /// Worker thread while a parse runs, null otherwise; it is only read or written under
        /// _sync.
        /// </summary>
        Thread _thread;

        readonly object _sync = new object();

        InfoParams _params;

        public bool TryParseCodes(string[] inputStrings, out string[] result, out string error)
        {
            _params = new InfoParams { InputStrings = inputStrings };
            lock (_sync) { _thread = null; }

            // WaitOne returns false if the work has not finished within 2000 ms, which leads to
            // the abort branch.
            if (new Action(TryParseCodes).BeginInvoke(null, null).AsyncWaitHandle.WaitOne(2000, false))
            {
                result = _params.Result;
                error = _params.Error;
                return _params.Success;
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Timed out waiting for work method to signal.");
                lock (_sync)
                {
                    // Null means the worker has not started yet or has already finished, so
                    // nothing is aborted.
                    if (_thread != null)
                    {
                        _thread.Abort();
                        _thread = null;
                    }
                }
                result = null;
                error = "Can’t parse complex code expression";
                return false;
            }
        }

        void TryParseCodes()
        {
            lock (_sync) { this._thread = Thread.CurrentThread; }

            string[] result;
            string error = string.Empty;

            _params.Success = RatesParser.TryParseCodes(_params.InputStrings, out result, out error);

            _params.Result = result;
            _params.Error = error;
            // Cleared so that a timeout arriving just after the parse ends does not abort the pool
            // thread.
            lock (_sync) { this._thread = null; }
        }

        class InfoParams
        {
            string[] _inputStrings;
            public string[] InputStrings
            {
                get { return _inputStrings; }
                set { _inputStrings = value; }
            }
            string[] _result;
            public string[] Result
            {
                get { return _result; }
                set { _result = value; }
            }
            string _error;
            public string Error
            {
                get { return _error; }
                set { _error = value; }
            }
            bool _success;
            public bool Success
            {
                get { return _success; }
                set { _success = value; }
            }
        }
    }
}
