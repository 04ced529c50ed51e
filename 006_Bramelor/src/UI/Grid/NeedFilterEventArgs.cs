using System;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Аргументы события запроса фильтра на грид.
    /// </summary>
    public sealed class NeedFilterEventArgs : EventArgs
    {
        /// <summary>
        /// The setter has no checks, so handlers may store null or empty text unchanged.
        /// </summary>
        string filter;
        /// <summary>
        /// Фильтр.
        /// </summary>
        public string Filter { get => filter; set => filter = value; }
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="filter">Фильтр.</param>
        public NeedFilterEventArgs(string filter)
        {
            // The initial value is stored as given; null is kept.
            Filter = filter;
        }
    }
}
