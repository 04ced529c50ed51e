/*
 * A country row mapped by BLToolkit attributes to three columns. It exposes its Id as the combo
 * editor's Key, shows itself as its name followed by its code, and clones by copying all three
 * fields.
 */
using System;
using System.Windows.Forms;
using BLToolkit.DataAccess;
using Bramelor.Interconnect.App.ObjectModel;

namespace Bramelor.Interconnect.App.ObjectModel
{
    public class Country : Bramelor.UI.Editors.IComboEditValue, ICloneable
    {
        [BLToolkit.Mapping.MapField("ICTR_ID"), PrimaryKey]
        public string Id { get; set; }

        [BLToolkit.Mapping.MapField("COUNTRY_NAME")]
        public string Name { get; set; }

        [BLToolkit.Mapping.MapField("COD_CODE")]
        public string CountryCode { get; set; }

        public override string ToString()
        {
            // For example, Name "France" and CountryCode "FR" give "France ( FR )".
            return string.Format("{0} ( {1} )", Name, this.CountryCode);
        }

        /// <summary>
        /// Key is another name for Id, so setting Key changes the mapped primary key.
        /// </summary>
        public string Key
        {
            get
            {
                return this.Id;
            }
            set
            {
                this.Id = value;
            }
        }

        /// <summary>
        /// The copy shares the same string values.
        /// </summary>
        public object Clone()
        {
            return new Country
            {
                Id = this.Id,
                Name = this.Name,
                CountryCode = this.CountryCode
            };
        }
    }
}
