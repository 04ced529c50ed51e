using System.Runtime.InteropServices;

// Excel objects that only appear in signatures nobody calls (event arguments and Range, Sheets
// members); no member of theirs is used, so none is declared.
namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public interface Borders
    {
    }

    [ComVisible(false)]
    public interface Errors
    {
    }

    [ComVisible(false)]
    public interface Font
    {
    }

    [ComVisible(false)]
    public interface FormatConditions
    {
    }

    [ComVisible(false)]
    public interface HPageBreaks
    {
    }

    [ComVisible(false)]
    public interface Hyperlink
    {
    }

    [ComVisible(false)]
    public interface Hyperlinks
    {
    }

    [ComVisible(false)]
    public interface ListObject
    {
    }

    [ComVisible(false)]
    public interface Phonetic
    {
    }

    [ComVisible(false)]
    public interface Phonetics
    {
    }

    [ComVisible(false)]
    public interface PivotCell
    {
    }

    [ComVisible(false)]
    public interface PivotField
    {
    }

    [ComVisible(false)]
    public interface PivotItem
    {
    }

    [ComVisible(false)]
    public interface PivotTable
    {
    }

    [ComVisible(false)]
    public interface QueryTable
    {
    }

    [ComVisible(false)]
    public interface SmartTags
    {
    }

    [ComVisible(false)]
    public interface SoundNote
    {
    }

    [ComVisible(false)]
    public interface Validation
    {
    }

    [ComVisible(false)]
    public interface VPageBreaks
    {
    }

    [ComVisible(false)]
    public interface Window
    {
    }

    [ComVisible(false)]
    public interface XmlMap
    {
    }

    [ComVisible(false)]
    public interface XPath
    {
    }
}
