using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Represents parameters of a <see cref="BcfRule"/> or <see cref="BcfFunction{T}"/>.
    /// </summary>
    [DebuggerDisplay("Name = {Name}")]
    public abstract class BcfParameter
    {
        internal BcfParameter(BcfCalculator calculator, BcfParameterSetup setup)
        {
            Name = setup.Name;
            Calculator = calculator;
        }

        /// <summary>
        /// Gets the <see cref="BcfRule"/> to which this parameter belongs. 
        /// </summary>
        [CanBeNull]
        public BcfRule Rule => Calculator as BcfRule;

        /// <summary>
        /// Gets the <see cref="BcfFunction"/> to which this parameter belongs. 
        /// </summary>
        [CanBeNull]
        public BcfFunction Function => Calculator as BcfFunction;

        /// <summary>
        /// Gets the name of the parameter. 
        /// </summary>
        [NotNull]
        public string Name { get; }

        /// <summary>
        /// Gets the calculator which to which this parameter belongs.
        /// </summary>
        [NotNull]
        public BcfCalculator Calculator { get; }

        /// <summary>
        /// Gets the tuple parameter this parameter is an item of, or null.
        /// </summary>
        [CanBeNull]
        public BcfTupleParameter OwningTupleParameter { get; internal set; }

        /// <inheritdoc />
        public override string ToString() => Name;

        /// <summary>
        /// The row has to be non-null, in the Valid state, and belong to this calculator's table.
        /// These checks run in that order, so the state check comes before the table check.
        /// </summary>
        internal void EnforceValidCalculatingRow(BcfRow calculatingRow)
        {
            if (calculatingRow == null)
            {
                throw new ArgumentNullException(nameof(calculatingRow));
            }

            // Throws when the row is not in the Valid state.
            calculatingRow.EnforceState(BcfRowState.Valid);
            if (calculatingRow.Table != Calculator.Table)
            {
                throw new ArgumentException("Specified row is not in table");
            }
        }

        /// <summary>
        /// Returns true if the rule is allowed to tag cells.
        /// </summary>
        public virtual bool TagCells => false;

        /// <summary>
        /// Returns true if the source is a linked column. In that case <see cref="SourceColumn" /> returns the source column.
        /// </summary>
        public virtual bool IsLinked => false;

        /// <summary>
        /// Returns true if the source is a linked property and the source is possible to set a value to.
        /// </summary>
        public virtual bool CanSetValue => false;

        /// <summary>
        /// Returns true if the source is a linked column and the <see cref="SourceColumn" /> is a computed column.
        /// </summary>
        public virtual bool IsComputed => false;

        /// <summary>
        /// Returns the reference to the calculation source. This requires the data to be initialized.
        /// </summary>
        [CanBeNull]
        [ExcludeFromCodeCoverage]
        public virtual BcfColumn SourceColumn => null;

        /// <summary>
        /// Returns the mapping for the value path. Valid paths are when referencing a column on the own
        /// table (e.g. "myColumn" or via one relation (e.g. "myRelation.column"). Returns null if the parameter
        /// is not a column.
        /// </summary>
        [CanBeNull]
        public virtual BcfParameterAccessPath AccessPath => null;

        /// <summary>
        /// Gets how many source cells a calculating row has through this parameter.
        /// </summary>
        public abstract BcfParameterLinkKind ParameterLinkKind { get; }

        /// <summary>
        /// Gets how many source cells a tuple source row has through this parameter, when it is an
        /// item of a tuple parameter.
        /// </summary>
        public abstract BcfParameterLinkKind ItemLinkKind { get; }

        /// <summary>
        /// Gets the access path from the calculating row to the source column, or null if the
        /// parameter is not linked.
        /// </summary>
        [CanBeNull]
        public abstract BcfParameterAccessPath ToAccessPath();

        internal abstract object GetValueObject([NotNull] BcfRow calculatingRow);

        internal abstract void Accept(BcfDataSetVisitorBase visitor);

        internal abstract TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);

        // Source cells and rows of a calculating row (linked parameters only); the single forms throw
        // if there is more than one. Unchecked forms skip the check of the calculating row.

        [NotNull] public abstract IEnumerable<BcfCell> GetSourceCells([NotNull] BcfRow calculatingRow);
        [CanBeNull] public abstract IEnumerable<BcfCell> GetSourceCellsUnchecked([NotNull] BcfRow calculatingRow);
        [CanBeNull] public abstract BcfCell GetSourceCell([NotNull] BcfRow calculatingRow);
        [CanBeNull] public abstract BcfCell GetSourceCellUnchecked([NotNull] BcfRow calculatingRow);
        [NotNull] public abstract IEnumerable<BcfRow> GetSourceRows([NotNull] BcfRow calculatingRow);
        [CanBeNull] public abstract BcfReadOnlyArrayList<BcfRow> GetSourceRowsUnchecked([NotNull] BcfRow calculatingRow);
        [CanBeNull] public abstract BcfRow GetSourceRow([NotNull] BcfRow calculatingRow);
        [CanBeNull] public abstract BcfRow GetSourceRowUnchecked([NotNull] BcfRow calculatingRow);

        // The same for a row of the tuple source, for parameters that are items of a tuple parameter.

        [NotNull] public abstract IEnumerable<BcfCell> GetItemSourceCells([NotNull] BcfRow tupleSourceRow);
        [CanBeNull] public abstract IEnumerable<BcfCell> GetItemSourceCellsUnchecked([NotNull] BcfRow tupleSourceRow);
        [CanBeNull] public abstract BcfCell GetItemSourceCell([NotNull] BcfRow tupleSourceRow);
        [CanBeNull] public abstract BcfCell GetItemSourceCellUnchecked([NotNull] BcfRow tupleSourceRow);
        [NotNull] public abstract IEnumerable<BcfRow> GetItemSourceRows([NotNull] BcfRow tupleSourceRow);
        [CanBeNull] public abstract BcfReadOnlyArrayList<BcfRow> GetItemSourceRowsUnchecked([NotNull] BcfRow tupleSourceRow);
        [CanBeNull] public abstract BcfRow GetItemSourceRow([NotNull] BcfRow tupleSourceRow);
        [CanBeNull] public abstract BcfRow GetItemSourceRowUnchecked([NotNull] BcfRow tupleSourceRow);
    }
}
