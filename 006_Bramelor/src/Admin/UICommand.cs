/*
 * Maps a row of a UI command table onto a plain object through BLToolkit attributes. Each public
 * property wraps one private field and names its column, so BLToolkit reads and writes rows
 * through these properties. ID is the key column; parent, caption, class, parameter, order, scope
 * and type columns make up the rest.
 */
using System;
using BLToolkit.Mapping;
using BLToolkit.DataAccess;

namespace Bramelor.Admin
{
    /// <summary>
    /// Derives from DataAccessor, yet the only members shown are the mapped properties and an empty
    /// constructor.
    /// </summary>
    public class UICommand : BLToolkit.DataAccess.DataAccessor
    {
        private int id;

        /// <summary>
        /// Nullable so a NULL in PARENT_ID stays distinct from the value zero.
        /// </summary>
        private System.Nullable<int> parentId;

        private string caption;

        private string className;

        private string parameters;

        private int treeOrder;

        private int scope;

        private int type;

        public UICommand()
        {
        }

        /// <summary>
        /// PrimaryKeyAttribute marks ID as the key column that BLToolkit's key-based operations
        /// match rows on.
        /// </summary>
        [BLToolkit.DataAccess.PrimaryKeyAttribute()]
        [BLToolkit.Mapping.MapFieldAttribute("ID")]
        public int ID
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        [BLToolkit.Mapping.MapFieldAttribute("PARENT_ID")]
        public System.Nullable<int> ParentId
        {
            get
            {
                return this.parentId;
            }

            set
            {
                this.parentId = value;
            }
        }

        [BLToolkit.Mapping.MapFieldAttribute("CAPTION")]
        public string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                this.caption = value;
            }
        }

        /// <summary>
        /// The attribute, not the property name, decides the column, so ClassName reads and writes
        /// CLASS.
        /// </summary>
        [BLToolkit.Mapping.MapFieldAttribute("CLASS")]
        public string ClassName
        {
            get
            {
                return this.className;
            }

            set
            {
                this.className = value;
            }
        }

        /// <summary>
        /// The PARAMS text is kept as one raw string, with no parsing done here.
        /// </summary>
        [BLToolkit.Mapping.MapFieldAttribute("PARAMS")]
        public string Params
        {
            get
            {
                return this.parameters;
            }

            set
            {
                this.parameters = value;
            }
        }

        [BLToolkit.Mapping.MapFieldAttribute("TREE_ORDER")]
        public int TreeOrder
        {
            get
            {
                return this.treeOrder;
            }

            set
            {
                this.treeOrder = value;
            }
        }

        /// <summary>
        /// Scope and Type hold bare integers, and no meaning is given to their values here.
        /// </summary>
        [BLToolkit.Mapping.MapFieldAttribute("SCOPE")]
        public int Scope
        {
            get
            {
                return this.scope;
            }

            set
            {
                this.scope = value;
            }
        }

        [BLToolkit.Mapping.MapFieldAttribute("TYPE")]
        public int Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }
    }
}
