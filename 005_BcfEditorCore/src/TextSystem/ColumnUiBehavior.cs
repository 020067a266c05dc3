/*
 * Holds per-column display settings read as behavior properties: grid position and visibility,
 * header and field texts, tool tip, and the kind of assembly type the column refers to. The nested
 * TypeKeys enumeration lists the type categories that can be chosen for TypeKey.
 */
#region

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

#endregion

namespace BcfEditor.Core.TextSystem {
    /// <summary>
    /// Settings for column user interface
    /// </summary>
    public class ColumnUiBehavior : BcfColumnBehaviorItemBase
    {
        /// <summary>
        /// Position of column in the numeric 'sort by column number'-mode
        /// </summary>
        [BcfProperty]
        public int Position { get; set; }
        /// <summary>
        /// 'true', if column is visible in grid
        /// </summary>
        [BcfProperty]
        public bool IsGridColumn { get; set; }
        /// <summary>
        /// 'true', if column is hidden in grid
        /// </summary>
        [BcfProperty]
        public bool IsGridColumnHidden { get; set; }
        /// <summary>
        /// The title text to be displayed in the generated DataGridView view
        /// </summary>
        [BcfProperty]
        public string ColumnHeader { get; set; }
        /// <summary>
        /// The label text to be displayed in the generated auto generated row editor
        /// </summary>
        [BcfMandatory]
        public string FieldHeader { get; set; }
        /// <summary>
        /// The tool tip to be displayed in the generated auto generated row editor
        /// </summary>
        [BcfProperty]
        public string ToolTip { get; set; }
        /// <summary>
        /// Key of type this column refers to
        /// </summary>
        [BcfProperty]
        public TypeKeys TypeKey { get; set; }


        /// <summary>
        /// Assembly type keys, which are selectable in object references when specifying
        /// a type
        /// </summary>
        public enum TypeKeys
        {// DO NOT CHANGE
            /// <summary>
            /// Values follow member order. None is 0 and DataTypes is set to 1, and each later
            /// member is one more than the member before it.
            /// </summary>
            None = 0,

            /// <summary>
            /// Implicit numbering gives Functions 2 and Validators 3; inserting a member anywhere
            /// before the end shifts every later value by one.
            /// </summary>
            DataTypes = 1,
            Functions,
            Validators,

            /// <summary>
            /// Behavior categories take 4 through 9, from DataSetBehaviors to ValidatorBehaviors.
            /// </summary>
            DataSetBehaviors,
            RelationBehaviors,
            TableBehaviors,
            ColumnBehaviors,
            ParameterBehaviors,
            ValidatorBehaviors,

            /// <summary>
            /// Base class categories take 10 through 12.
            /// </summary>
            DataSetBaseClasses,
            TableBaseClasses,
            RowBaseClasses,

            /// <summary>
            /// Forms view base class categories take 13 through 15.
            /// </summary>
            FormsViewManagerBaseClasses,
            FormsTableViewBaseClasses,
            FormsRowViewBaseClasses,

            /// <summary>
            /// Wpf view base class categories take 16 through 18.
            /// </summary>
            WpfViewManagerBaseClasses,
            WpfTableViewBaseClasses,
            WpfRowViewBaseClasses,

            /// <summary>
            /// AccessPath is 19 and ParameterNames is 20.
            /// </summary>
            AccessPath,
            ParameterNames,

            /// <summary>
            /// BehaviorPropertyNames is 21; appending new members after it leaves all existing
            /// values unchanged.
            /// </summary>
            BehaviorPropertyNames
        }
    }
}
