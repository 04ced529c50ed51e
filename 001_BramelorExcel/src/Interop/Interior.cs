/*
 * Declares a COM dispatch interface for cell fill settings such as color, pattern, theme and tint.
 * Each of these settings is typed as object, so it carries a COM variant value that callers must
 * cast. Application, Creator, Parent and Gradient are read-only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00020870-0000-0000-C000-000000000046")]
    public interface Interior
    {
        Application Application { get; }

        XlCreator Creator { get; }

        object Parent { get; }

        object Color { get; set; }

        object ColorIndex { get; set; }

        object InvertIfNegative { get; set; }

        object Pattern { get; set; }

        object PatternColor { get; set; }

        object PatternColorIndex { get; set; }

        object ThemeColor { get; set; }

        object TintAndShade { get; set; }

        object PatternThemeColor { get; set; }

        object PatternTintAndShade { get; set; }

        /// <summary>
        /// Gradient has only a getter, unlike the writable fill settings above it.
        /// </summary>
        object Gradient { get; }
    }
}
