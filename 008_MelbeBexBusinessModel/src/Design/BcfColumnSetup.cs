using System.Collections.Generic;

using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    /// Base class for BcfColumnSetup-types.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{" + nameof(Name) + "}")]
    public abstract class BcfColumnSetup {
        /// <summary>
        /// Each bool option is one bit of _flags. New masks must use unused bits.
        /// </summary>
        private const int AllowNullMask = 1 << 0;
        private const int IncludeInUndoMask = 1 << 1;
        private const int ShouldPersistMask = 1 << 2;
        private const int IsOptimizerColumnMask = 1 << 3;

        /// <summary>
        /// IncludeInUndo and ShouldPersist default to true. AllowNull and IsOptimizerColumn default
        /// to false.
        /// </summary>
        private int _flags = IncludeInUndoMask | ShouldPersistMask;

        internal abstract BcfColumn CreateColumn(BcfTable table, short columnIndex);

        internal abstract void CreateFunction(BcfColumn column, LinkRegister linkRegister);

        /// <summary>Specifies whether a functional-setup has been specified.
        /// </summary>
        public abstract bool HasFunction { get; }

        /// <summary>Specifies whether a default value is specified.
        /// </summary>
        public abstract bool HasDefaultValue { get; }

        /// <summary>Specifies whether a converter is specified.
        /// </summary>
        public abstract bool HasConverter { get; }

        /// <summary>Specifies whether a formatter is specified.
        /// </summary>
        public abstract bool HasFormatter { get; }

        /// <summary>Specifies whether a value-constraint is specified.
        /// </summary>
        public abstract bool HasValueConstraint { get; }

        /// <summary>Specifies whether a discard-action is specified.
        /// </summary>
        public abstract bool HasDiscardAction { get; }

        /// <summary>Specifies whether a trigger is specified.
        /// </summary>
        public abstract bool HasTrigger { get; }

        /// <summary>Specifies whether an equality-comparer is specified.
        /// </summary>
        public abstract bool HasEqualityComparer { get; }

        /// <summary>Specifies whether a content-equality-comparison is specified.
        /// </summary>
        public abstract bool HasContentEqualityComparison { get; }

        /// <summary>Specifies whether a sequence is specified.
        /// </summary>
        public abstract bool HasSequence { get; }

        internal abstract object GetOptions();

        internal abstract void SetOptions(object options);

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn" />.
        /// </summary>
        public abstract System.Type DataType { get; }

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn.Value" />.
        /// </summary>
        public abstract System.Type ValueType { get; }

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a class.
        /// </summary>
        public abstract bool ValueTypeIsClass { get; }

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a nullable struct.
        /// </summary>
        public abstract bool ValueTypeIsNullableStruct { get; }

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a not nullable struct.
        /// </summary>
        public abstract bool ValueTypeIsNotNullableStruct { get; }

        /// <summary>
        /// A list of named parameters to the function. Or <c>null</c> if the column has no function.
        /// </summary>
        [CanBeNull] public abstract IList<BcfParameterSetup> Parameters { get; }

        /// <summary>A custom property used by the column-factory.
        /// </summary>
        [CanBeNull]
        public object Options {
            // Passes through the typed Options of BcfColumnSetup<T, TOptions>, so the untyped and
            // typed views share one store.
            get { return GetOptions(); }
            set { SetOptions(value); }
        }

        /// <summary>Specifies whether Value can be null. Defaults to <c>false</c>.
        /// </summary>
        public bool AllowNull {
            get { return GetFlag(AllowNullMask); }
            set { SetFlag(value, AllowNullMask); }
        }

        /// <summary>Specifies whether undo includes the column. Defaults to <c>true</c>.
        /// </summary>
        public bool IncludeInUndo {
            get { return GetFlag(IncludeInUndoMask); }
            set { SetFlag(value, IncludeInUndoMask); }
        }

        /// <summary>Specifies whether the column-value is serialized / persisted. Defaults to <c>true</c>.
        /// </summary>
        public bool ShouldPersist {
            get { return GetFlag(ShouldPersistMask); }
            set { SetFlag(value, ShouldPersistMask); }
        }

        /// <summary>Gets or sets the name of the column.
        /// </summary>
        public string Name { get; set; }

        /// <summary>Specifies whether the column is used by the optimizer.
        /// </summary>
        internal bool IsOptimizerColumn {
            get { return GetFlag(IsOptimizerColumnMask); }
            set { SetFlag(value, IsOptimizerColumnMask); }
        }

        private void SetFlag(bool value, int mask)
        {
            if (value)
                _flags |= mask;
            else
                _flags &= ~mask;
        }

        private bool GetFlag(int mask) => (_flags & mask) != 0;

        internal abstract void Accept1(BcfDataSetSetupVisitorBase visitor);
    }

    /// <summary>
    ///     Represents the functional-setup for a column.
    /// </summary>
    /// <typeparam name="T" >The type of the <see cref="BcfColumn.Value" />.</typeparam>
    /// <typeparam name="TOptions">The type of the <see cref="System.Object" /> specified in <see cref="BcfColumnSetup.Options" />.</typeparam>
    public abstract class BcfColumnSetup<T, TOptions> : BcfColumnSetup<T> {
        /// <summary>A custom property used by the column-factory.
        /// </summary>
        [CanBeNull] public new TOptions Options {
            get;
            set;
        }

        internal sealed override object GetOptions()
        {
            return Options;
        }

        internal sealed override void SetOptions(object options)
        {
            // The cast throws InvalidCastException when the value is not a TOptions. For a struct
            // TOptions, null also throws.
            Options = (TOptions)options;
        }

        internal sealed override void Accept1(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitColumnSetup(this);
        }

        internal abstract void Accept2(BcfDataSetSetupVisitorBase visitor);
    }

    /// <summary>
    ///     Represents the functional-setup for a column.
    /// </summary>
    /// <typeparam name="T">The type of the <see cref="BcfColumn.Value" />.</typeparam>
    public abstract class BcfColumnSetup<T>: BcfColumnSetup {
        /// <summary>
        /// The computing function of the column. Or <c>null</c> if the column has no function.
        /// </summary>
        [CanBeNull]
        public BcfFunctionSetup<T> Function { get; set; }

        /// <summary>Specifies whether a functional-setup has been specified.
        /// </summary>
        public sealed override bool HasFunction => Function != null;

        internal override void CreateFunction(BcfColumn column, LinkRegister linkRegister)
        {
            var c = (BcfColumn<T>)column;
            // The setup's Function is passed as it is. It can be null, which is the case when
            // HasFunction is false.
            BcfFunction<T>.CreateInstance(Function, c, linkRegister);
        }

        /// <summary>
        /// A list of named parameters to the function. Or <c>null</c> if the column has no function.
        /// </summary>
        public sealed override IList<BcfParameterSetup> Parameters => Function?.Parameters;

        /// <summary>Function to convert from a user specified value to the actual value of the column.
        /// </summary>
        [CanBeNull]
        public BcfConvert<T> Converter { get; set; }

        /// <summary>Function to convert from the column-value to a user defined string representation (for example: for presentation purposes).
        /// </summary>
        [CanBeNull]
        public BcfFormat<T> Formatter { get; set; }

        /// <summary>The default value of the column.
        /// </summary>
        [CanBeNull]
        public T DefaultValue { get; set; }

        /// <summary>Specifies whether a default value is specified.
        /// </summary>
        public override bool HasDefaultValue => DefaultValue != null;

        /// <summary>Specifies a discard-action function.
        /// </summary>
        [CanBeNull]
        public BcfDiscard<T> DiscardAction { get; set; }

        /// <summary>Specifies an event-trigger function.
        /// </summary>
        [CanBeNull]
        public BcfTrigger<T> Trigger { get; set; }

        /// <summary>A custom equality comparer to be by the <see cref="BcfColumn.GetContentHashCode" /> and <see cref="BcfColumn.ContentEquals" /> functions.
        /// </summary>
        [CanBeNull]
        public IEqualityComparer<T> EqualityComparer { get; set; }

        /// <summary>A function to be by the <see cref="BcfColumn.ContentEquals" /> function.
        /// </summary>
        [CanBeNull]
        public System.Func<T, T, bool> ContentEqualityComparison { get; set; }

        /// <summary>Specifies whether a converter is specified.
        /// </summary>
        public sealed override bool HasConverter => Converter != null;

        /// <summary>Specifies whether a formatter is specified.
        /// </summary>
        public sealed override bool HasFormatter => Formatter != null;

        /// <summary>Specifies whether a value-constraint is specified.
        /// </summary>
        public sealed override bool HasValueConstraint => ValueConstraint != null;

        /// <summary>Specifies whether a discard-action is specified.
        /// </summary>
        public sealed override bool HasDiscardAction => DiscardAction != null;

        /// <summary>Specifies whether a trigger is specified.
        /// </summary>
        public sealed override bool HasTrigger => Trigger != null;

        /// <summary>Specifies whether an equality-comparer is specified.
        /// </summary>
        public sealed override bool HasEqualityComparer => EqualityComparer != null;

        /// <summary>Specifies whether a content-equality-comparison is specified.
        /// </summary>
        public sealed override bool HasContentEqualityComparison => ContentEqualityComparison != null;

        /// <summary>Function to validate the column-value to determine for example the validity of a user specified value.
        /// </summary>
        [CanBeNull]
        public BcfValueConstraint<T> ValueConstraint { get; set; }

        /// <summary>Specifies whether a sequence is specified.
        /// </summary>
        public sealed override bool HasSequence => Sequence != null;

        /// <summary>Specifies the sequence to be used for this column. <c>null</c> if this column is not a sequence column.
        /// </summary>
        [CanBeNull]
        public IBcfSequence<T> Sequence { get; set; }
    }
}
