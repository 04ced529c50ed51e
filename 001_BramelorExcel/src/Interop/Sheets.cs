/*
 * Declares a COM dispatch interface over a sheet collection that can be enumerated or reached by
 * position or by name. It offers add, copy, move, delete, fill, print and select operations, along
 * with page-break and visibility properties. Its overloads let callers leave out trailing
 * arguments.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComImport]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets
        : IEnumerable
    {
        Application Application { get; }

        int Count { get; }

        XlCreator Creator { get; }

        HPageBreaks HPageBreaks { get; }

        /// <summary>
        /// Two indexers return a Worksheet, one by integer position and one by its string name at
        /// 381.
        /// </summary>
        Worksheet this[int Index] { get; }

        Worksheet this[
          string Name] { get; }

        object Parent { get; }

        object Visible { get; set; }

        VPageBreaks VPageBreaks { get; }

        object Add();

        /// <summary>
        /// Position and count arguments are typed as object, so they carry variant values such as a
        /// Worksheet or a number.
        /// </summary>
        object Add(
            object Before,
            object After,
            object Count,
            object Type);

        void Copy();

        void Copy(
              Worksheet Before,
              Worksheet After);

        void Copy(
          Worksheet Before);

        void Delete();

        void FillAcrossSheets(
          Range Range);

        /// <summary>
        /// The Type argument takes an XlFillWith value that chooses what FillAcrossSheets copies
        /// from the Range.
        /// </summary>
        void FillAcrossSheets(
              Range Range,
              XlFillWith Type);

        void Move();

        void Move(
              object Before,
              object After);

        void PrintOut();

        /// <summary>
        /// Eight object parameters carry the print options, while the overload with no parameters
        /// passes none of them.
        /// </summary>
        void PrintOut(
              object From,
              object To,
              object Copies,
              object Preview,
              object ActivePrinter,
              object PrintToFile,
              object Collate,
              object PrToFileName);

        void PrintPreview(
              object EnableChanges);

        /// <summary>
        /// Replace is typed as object and passed through as a variant.
        /// </summary>
        void Select(
              object Replace);
    }
}
