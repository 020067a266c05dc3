using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	/// <summary>
	/// Referencing a column in a formula.
	/// </summary>
	/// <typeparam name="T">Type of values of the referenced column.</typeparam>
	internal class ColumnStep<T> : ColumnStep
	{
		[ NotNull ]
		private readonly BcfColumn<T>  _column;

		internal ColumnStep( [ NotNull ] BcfColumn<T> column,
                             [ CanBeNull ] RelationStep parentRelationStep,
							 [ NotNull ] BcfLinkedParameter parameter )
            : base(parentRelationStep, parameter)
        {
			_column = column ;
            // Registers this step as the parameter's column step, so the parameter refers back to
            // the step that reads it.
            parameter.ColumnStepInternal = this;
        }

        public T GetValue([ NotNull ] BcfRow row)
		{
			// GetValueUnchecked is used, so callers must pass rows that belong to this column's
			// table.
			return _column.GetValueUnchecked( row );
		}

		/// <summary>
		/// Returns the value of the given rows for this column.
		/// </summary>
		/// <param name="rows">Rows to use.</param>
		/// <returns>Column values of the given rows.</returns>
		[ NotNull ]
		public T[] GetValueArray( ImmutableArray<BcfRow> rows )
		{
			// Default and empty arrays both return the shared empty array; a new array is only
			// made when there are rows.
			if ( rows.IsDefaultOrEmpty )
				return EmptyArray<T>.Value;

			var l = new T[rows.Length];

			for ( var i = 0; i < l.Length; i++ )
					l[ i ] = _column.GetValueUnchecked( rows[ i ] );

			return l;
		}

		/// <summary>
		/// Returns the value of the given rows for this column.
		/// </summary>
		/// <param name="rows">Rows to use.</param>
		/// <returns>Column values of the given rows.</returns>
		[ NotNull ]
		public IEnumerable<T> GetValueEnumerable( ImmutableArray<BcfRow> rows )
		{
			if ( rows.IsDefaultOrEmpty )
				return Enumerable.Empty<T>();

			// The result is evaluated lazily, so values are read when it is enumerated, not when
			// this is called.
			return rows.Select( r => _column.GetValueUnchecked( r ) );
		}

		public override BcfColumn GetColumn()  => _column;
	}
}
