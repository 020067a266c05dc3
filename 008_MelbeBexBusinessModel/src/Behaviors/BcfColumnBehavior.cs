using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Represents the behavior of a <see cref="BcfColumn">column type</see>.</summary>
    public class BcfColumnBehavior : BcfBehavior<BcfColumnBehaviorItemBase>
    {
        private readonly Type dataTypeField;
        private readonly Type propertyTypeField;
        private readonly IBcfColumnDefaultValueSource defaultValueSourceField;
        private readonly BcfColumnValueSetter setterField;
        private readonly IBcfColumnTypeConstraint[] columnTypeConstraintsField;
        private readonly IBcfColumnValueConverter valueConverterField;
        private readonly bool allowNullField;

        /// <summary>Initializes a new instance of this class with the specified behavior items.</summary>
        /// <remarks>
        /// The specified collection of behavior items is usually created by evaluating
        /// <see cref="BcfColumnSetup.BehaviorItems">behavior items</see>.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="behaviorItems"/> is <b>null</b>.
        /// </exception>
        protected internal BcfColumnBehavior(IEnumerable<BcfColumnBehaviorItemBase> behaviorItems)
            : base(behaviorItems)
        {
            // A column type item is required; the property type is read first because the data
            // type is derived from it.
            propertyTypeField = this.GetUniqueBehaviorItem<BcfColumnType>(true, "column type").PropertyType;
            // For a nullable property type such as int?, the data type is int; otherwise the two
            // are the same.
            dataTypeField = Util.GetEffectiveType(propertyTypeField);
            defaultValueSourceField = this.GetUniqueBehaviorItem<IBcfColumnDefaultValueSource>(false, "default value");
            valueConverterField = this.GetUniqueBehaviorItem<IBcfColumnValueConverter>(false, "value converter");
            // A setter is required, while the default value source and the value converter may be
            // null.
            setterField = this.GetUniqueBehaviorItem<BcfColumnValueSetter>(true, "setter");
            // Every constraint item is kept, including any not-null constraint, so all of them are
            // applied together.
            columnTypeConstraintsField = this.OfType<IBcfColumnTypeConstraint>().ToArray();
            // Nulls are allowed exactly when no not-null constraint item is present.
            allowNullField = this.GetUniqueBehaviorItem<BcfColumnNotNullConstraint>(false, "not null constraint") == null;
        }

        /// <summary>
        /// If a non-<b>null</b> object is returned, it is used as the
        /// <see cref="BcfColumn.DefaultValue">default value</see> for a column.
        /// </summary>
        public IBcfColumnDefaultValueSource DefaultValueSource
        {
            [DebuggerStepThrough]
            get { return defaultValueSourceField; }
        }

        /// <summary>Used to convert column values between the <see cref="PropertyType">property type</see> and the <see cref="DataType">data type</see>.</summary>
        public IBcfColumnValueConverter ValueConverter
        {
            [DebuggerStepThrough]
            get { return valueConverterField; }
        }

        /// <summary>The column value setter.</summary>
        public BcfColumnValueSetter Setter
        {
            [DebuggerStepThrough]
            get { return setterField; }
        }

        public IEnumerable<IBcfColumnTypeConstraint> ColumnTypeConstraints
        {
            [DebuggerStepThrough]
            get { return columnTypeConstraintsField; }
        }

        /// <summary>
        /// <para>The type returned by <see cref="BcfCell.GetValueInternal">BcfCell.GetValueInternal</see>.</para>
        /// <para>If the <see cref="PropertyType">property type</see> is nullable, this is the
        /// underlying value type, otherwise this is the same as the property type.</para>
        /// </summary>
        public Type DataType
        {
            [DebuggerStepThrough]
            get { return dataTypeField; }
        }

        /// <summary>
        /// <see langword="true"/> if null values are allowed for the column; otherwise <see langword="false"/>.
        /// </summary>
        public bool AllowNull
        {
            [DebuggerStepThrough]
            get { return allowNullField; }
        }

        /// <summary>The return type of <see cref="BcfCell.Value">BcfCell.Value</see>.</summary>
        public Type PropertyType
        {
            [DebuggerStepThrough]
            get { return propertyTypeField; }
        }
    }
}
