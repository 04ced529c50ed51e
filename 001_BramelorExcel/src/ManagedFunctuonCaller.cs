/*
 * A COM-visible class, registered under the ExtendFunction ProgId, that lets COM clients call a
 * non-public static method of a .NET type by name. Each method looks up the type with Type.GetType
 * and the method with non-public static binding, and returns null if either lookup fails.
 * Otherwise it passes its remaining arguments, in order, as the target's parameters and returns
 * the target's result.
 */
namespace Bramelor.Excel
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Resources;
    using System.Runtime.InteropServices;
    using Bramelor.Excel.Interop;

    [Guid("FAE53C81-AE23-4428-9228-04839FA048AA"), ProgId("ExtendFunction"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class ManagedFunctuonCaller
    {
        public ManagedFunctuonCaller()
        {
        }

        public Object Function(String typeName, String staticMethodName, ExcelAdapter adapter, Range inputParams, Range fullRange, Range codeRange, Boolean runDBManager)
        {
            // Type.GetType finds a type outside mscorlib and the calling assembly only when
            // typeName is assembly-qualified.
            Type type = Type.GetType(typeName);
            if (type == null) return null;
            MethodInfo methodInfo = type.GetMethod(staticMethodName, BindingFlags.NonPublic | BindingFlags.Static);
            if (methodInfo == null) return null;
            Object retObject = methodInfo.Invoke(null, new Object[] { adapter, inputParams, fullRange, codeRange, runDBManager });
            return retObject;
        }
        
        public Object Function1(String typeName, String staticMethodName, ExcelAdapter adapter, Range priceRange, int numberPriceDescrColumn, Range descrAndCodeRange, int numberDescrColumnInDictionary, Boolean checkAZntegrity, Boolean includeNonRatedData)
        {
            Type type = Type.GetType(typeName);
            if (type == null) return null;
            MethodInfo methodInfo = type.GetMethod(staticMethodName, BindingFlags.NonPublic | BindingFlags.Static);
            if (methodInfo == null) return null;
            Object retObject = methodInfo.Invoke(null, new Object[] { adapter, priceRange, numberPriceDescrColumn, descrAndCodeRange, numberDescrColumnInDictionary, checkAZntegrity, includeNonRatedData });
            return retObject;
        }
    }
}
