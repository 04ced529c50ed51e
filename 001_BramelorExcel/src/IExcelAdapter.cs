using System;
using System.Runtime.InteropServices;
using Interop = Bramelor.Excel.Interop;

namespace Bramelor.Excel
{
    /// <summary>
    /// This interface can be implemented by any Application that requires an ExcelAdapter.
    /// In the ExcelAdapter itself, this signature is used to interact with the host application.
    /// </summary>
    [Guid("7A7BD81F-2A3D-49fe-8F5A-4F2D556364EB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    
    public interface IExcelAdapter
    {
        
        /// <summary>
        /// A parent Excel Application that is hosting the adapter and can be used to manipulate the necessary objects.
        /// </summary>
        Interop.Application ParentApplication { get; }
        /// <summary>
        /// Indicates the whether the Adapter has been properly initialized
        /// </summary>
        bool IsAdapterInitialized { get; }

        /// <summary>
        /// Initializes the Adapter with the specified fabric type and an optional method to invoke the AddInMethods
        /// </summary>
        /// <param name="fabricType">Type of the fabric.</param>
        /// <param name="invokeMethod">The invoke method.</param>
        void InitializeAdapter(string fabricType, string invokeMethod);

        /// <summary>
        /// Calls a specified command by its name and queries it with the parameters passed
        /// </summary>
        /// <param name="assemblyQualifiedName">Qualified name of the method.</param>
        /// <param name="parameters">The parameters.</param>
        void InvokeCommand(string assemblyQualifiedName, object[] parameters);
        /// <summary>
        /// Gets the private readonly id of the app instance.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }
        /// <summary>
        /// Notified the adapter that a break has been called for the current operation.
        /// </summary>
        /// <param name="progress">The progress field where break occured.</param>
        /// <param name="stepName">Name of the step where break occured.</param>
        bool BreakCurrentOperation(int progress, string stepName);

        /// <summary>
        /// The interface is dispatch-only, so COM clients resolve this and every other member by
        /// name at run time. Renaming or removing a member breaks those callers even though .NET
        /// code that uses the interface still compiles.
        /// </summary>
        string CodeBase {get;}

    }
}
