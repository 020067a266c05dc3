using System;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object table definition.
    /// </summary>
    public interface ITablePoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all tables and parameters in the
        /// project.
        /// </summary>
        Guid TableId { get; set; }

        /// <summary>
        /// Gets or sets the parent data set id.
        /// </summary>
        Guid DataSetId { get; set; }

        /// <summary>
        /// Gets or sets the table name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets an optional summary text which will be included in the
        /// Row contract and property summaries.
        /// </summary>
        string Summary { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a typed data set file should include the
        /// AddTableMan methods for the table. Otherwise, the file is ommitted for the table.
        /// </summary>
        bool AddTableMan { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a Forms view manager file should include the
        /// property and field for the table. Otherwise, the file is ommitted for the table.
        /// </summary>
        bool AddViewMan { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a POCO class file should include the
        /// row class for the table. Otherwise, the file is ommitted for the table.
        /// </summary>
        bool AddPocoMan { get; set; }

        /// <summary>
        /// Gets or sets the name of the typed data set file class for a given table.
        /// </summary>
        string ObjectModelCollectionClassNameMan { get; set; }

        /// <summary>
        /// Gets or sets the name of the row file class file for a given table.
        /// </summary>
        string ObjectModelItemClassNameMan { get; set; }

        /// <summary>
        /// Gets or sets the name of the Forms view manager table helper class
        /// file for a given table.
        /// </summary>
        string ViewModelCollectionClassNameMan { get; set; }

        /// <summary>
        /// Gets or sets the name of the Forms view manager row helper class file for a given
        /// table.
        /// </summary>
        string ViewModelItemClassNameMan { get; set; }

        /// <summary>
        /// Gets or sets the name of the property common to all tables in the data set
        /// containing a collection of rows.
        /// </summary>
        string ObjectModelCollectionPropertyNameMan { get; set; }

        /// <summary>
        /// Gets or sets the name of the property common to all table helpers for
        /// enumerating over rows.
        /// </summary>
        string ViewModelCollectionPropertyNameMan { get; set; }
    }
}
