/*
 * Pairs a code string with a display name through plain get/set properties, with no validation or
 * formatting.
 */
using BLToolkit.EditableObjects;
using BLToolkit.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Data.Common;
using System.Windows.Forms;

namespace Bramelor
{
    /// <summary>
    /// Being a struct, it is copied on assignment, so setting a property on a copy leaves the
    /// original unchanged; a default instance returns null for both properties.
    /// </summary>
    public struct CounrtyCode
    {
        string m_code;
        string m_display_name;
        public string Code
        {
            get
            {
                return m_code;
            }
            set
            {
                m_code = value;
            }
        }
        public string DisplayName
        {
            get
            {
                return m_display_name;
            }
            set
            {
                m_display_name = value;
            }
        }
    }
}
