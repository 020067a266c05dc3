using System;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object column definition.
    /// </summary>
    public interface IColumnPoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all tables and parameters in the
        /// project.
        /// </summary>
        Guid ColumnId { get; set; }

        /// <summary>
        /// Gets or sets the parent table id.
        /// </summary>
        Guid TableId { get; set; }

        /// <summary>
        /// Gets or sets the property name, which may be parsed by the business model.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the incomplete type possibly ending in '?'.
        /// </summary>
        string PropertyTypeName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a column contract allows a null value.
        /// </summary>
        bool AllowNull { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the column is the primary key and thus will
        /// participate in the row Id property.
        /// </summary>
        bool IsPrimaryKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a column contract will be declared read only.
        /// </summary>
        bool IsReadOnlyMan { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a readable property in the row class will
        /// be added to the data set partial class.
        /// </summary>
        bool AddRowProperty { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a readable property in the row view class
        /// will be added to the forms view manager class.
        /// </summary>
        bool AddRowViewProperty { get; set; }

        /// <summary>
        /// Gets or sets a value which may be used to eliminate the column view property and
        /// field in the view manager to save resources.
        /// </summary>
        bool ManageViewPropertyMan { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include the column in the undo POCO.
        /// </summary>
        bool AddPoco { get; set; }

        /// <summary>
        /// Gets or sets an optional summary text which will be included in the contract
        /// and property summaries.
        /// </summary>
        string Summary { get; set; }

        /// <summary>
        /// Gets or sets a value which supplements the column name to yield a valid property name.
        /// </summary>
        string ColumnPropertyNameMan { get; set; }

        /// <summary>
        /// Gets or sets an advisory value indicating whether the column should be added to the
        /// undo POCO.
        /// </summary>
        bool IncludeInUndoMan { get; set; }

        /// <summary>
        /// Gets or sets an optional function for computing the column value from parameter
        /// sources.
        /// </summary>
        string AltFunction { get; set; }

        /// <summary>
        /// Gets or sets an optional flag indicating an column computed value is not required to
        /// be available synchonously.
        /// </summary>
        BcfAsyncOption AsyncOption { get; set; }

        /// <summary>
        /// Gets or sets the method for generating a default property or column value, possibly null
        /// or empty.
        /// </summary>
        string DefaultValueCodeMan { get; set; }

        /// <summary>
        /// Gets or sets the column row value converter as a lambda expression in C# code.
        /// </summary>
        string ConverterCsCode { get; set; }

        /// <summary>
        /// Gets or sets the formatter converting the column row value to string as a lambda
        /// expression in C# code.
        /// </summary>
        string FormatterCsCode { get; set; }

        /// <summary>
        /// Gets or sets a method for getting the property value from the parent table as
        /// C# code.
        /// </summary>
        string SetterCsCode { get; set; }

        /// <summary>
        /// Gets or sets a method for discarding the column value before setting the new value as
        /// C# code.
        /// </summary>
        string DiscardCsCode { get; set; }

        /// <summary>
        /// Gets or sets the type constraint of the column as C# code.
        /// </summary>
        string TypeConstraintCsCode { get; set; }

        /// <summary>
        /// Gets or sets an optional equality comparer to replace the default property comparer as
        /// a lambda expression in C# code.
        /// </summary>
        string EqualityComparerCsCode { get; set; }

        /// <summary>
        /// Gets or sets an optional property equality comparer sequence to be applied before the
        /// <see cref="EqualityComparerCsCode"/> comparer. Returns as lamba expression in C# code.
        /// </summary>
        string SequenceCsCode { get; set; }

        /// <summary>
        /// Gets or sets an expression containing a lambda function that returns whether two cell
        /// contents are equal.
        /// </summary>
        string ContentComparerCsCodeMan { get; set; }
    }
}
