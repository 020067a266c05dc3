/*
 * Gives a parent row one BcfRelatedRowsCell per relation in the collection passed in, created up
 * front in collection order. Lookup by relation uses ParentRelationIndex, which must equal that
 * relation's position in the collection; an index out of range throws IndexOutOfRangeException.
 */
namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class InternalRelatedRowsCellCollection
	{
		private readonly BcfRelatedRowsCell[] relationCellsField;

        internal InternalRelatedRowsCellCollection(BcfRow parentRow, BcfRelationCollection parentRelations) {
			relationCellsField = new BcfRelatedRowsCell[parentRelations.Count];
			for (var i = 0; i < parentRelations.Count; ++i)
				relationCellsField[i] = new BcfRelatedRowsCell(parentRelations[i], parentRow);
		}

		internal BcfRelatedRowsCell this[int relationIndex] {
            [System.Diagnostics.DebuggerStepThrough]
			get { return relationCellsField[relationIndex]; }
		}

		internal BcfRelatedRowsCell this[BcfRelation parentRelation] {
            [System.Diagnostics.DebuggerStepThrough]
			get { return this[parentRelation.ParentRelationIndex]; }
		}
	}
}
