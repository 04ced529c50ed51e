using System.Runtime.InteropServices;

namespace Bramelor.Excel
{
    /// <summary>
    /// Interface with methods for helping with the bi-directional communication of an ExcelAdapter to an AddIn
    /// </summary>
    [ComVisible(false)]
    public interface IExcelAdapterHelper
    {
        /// <summary>
        /// Invokes a method with the specified parameters, calling any business procedure
        /// </summary>
        /// <param name="assemblyQualifiedName">The assembly Qualified Name.</param>
        /// <param name="parameters">The parameters.</param>
        void InvokeCommand(string assemblyQualifiedName, object[] parameters);
    }
}
