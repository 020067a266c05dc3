/*
 * Gives a child row one BcfRelatedRowCell per relation in the collection passed in, created up
 * front in collection order. Lookup by relation uses ChildRelationIndex, which must equal that
 * relation's position in the collection; an index out of range throws IndexOutOfRangeException.
 */
namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class InternalRelatedRowCellCollection
	{
		private readonly BcfRelatedRowCell[] relationCellsField;

        internal InternalRelatedRowCellCollection(BcfRow childRow, BcfRelationCollection childRelations) {
			relationCellsField = new BcfRelatedRowCell[childRelations.Count];
			for (var i = 0; i < childRelations.Count; ++i)
				relationCellsField[i] = new BcfRelatedRowCell(childRelations[i], childRow);
		}

		internal BcfRelatedRowCell this[int relationIndex] {
            [System.Diagnostics.DebuggerStepThrough]
			get { return relationCellsField[relationIndex]; }
		}

		internal BcfRelatedRowCell this[BcfRelation childRelation] {
            [System.Diagnostics.DebuggerStepThrough]
			get { return this[childRelation.ChildRelationIndex]; }
		}
	}
}
