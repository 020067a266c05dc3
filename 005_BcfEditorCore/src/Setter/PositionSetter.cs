/*
 * Moves a row to a new position among its siblings, which are the rows sharing its parent through
 * the relation named RelationName. Positions are read from the column named SequencerColumnName.
 * The siblings' position cells are sorted by value and the edited row's cell is moved to the
 * requested slot. The original sorted values are then written back in list order, so the set of
 * numbers stays the same and only their owners change.
 */
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Setter
{
    /// <summary>
    ///     Custom Cell Setter: setting the positionproperty of a row needs additional repositioning
    /// </summary>
    internal sealed class PositionSetter : BcfColumnValueSetter
    {
        /// <summary>
        ///     In the Behavior Descriptor this should be a BcfMandatoryProperty
        /// </summary>
        [BcfMandatory]
        public string RelationName { get; set; }

        /// <summary>
        ///     In the Behavior Descriptor this should be a BcfMandatoryProperty
        /// </summary>
        [BcfMandatory]
        public string SequencerColumnName { get; set; }

        /// <summary />
        public override void SetValue(BcfCell cell, object value)
        {
            // Null leaves every position untouched.
            if (value == null) return;
            //returns if the value is unchanged
            if (cell.ConvertedValueEquals(value)) return;

            //the positioncolumn in question
            var sequenceColumn = cell.Column.Table.Columns[SequencerColumnName];
            //a list of all cells containing the position of the rows in question
            var valueCells = cell.Row.GetRelatedRowCell(RelationName)
               .ParentRow.GetRelatedRowsCell(RelationName)
               .ChildRows.Select(r => r[sequenceColumn])
               .OrderBy(c => (int)c.Value)
               .ToList();

            //buffering all values
            var buffer = valueCells.Select(c => c.Value).ToArray();

            var newValue = (int)value;
            //looks if value is lower than 1 or bigger than the amount of available rows
            if (newValue < 1) newValue = 1;
            // The requested position is clamped to 1 through the sibling count, so with 4 siblings
            // 0 becomes 1 and 9 becomes 4.
            if (newValue > valueCells.Count) newValue = valueCells.Count;

            //gets the cell of the row in question
            var cell1 = cell.Row[sequenceColumn];

            // removes it from the list and replaces it
            valueCells.Remove(cell1);
            // Example: rows A, B, C, D hold 1 to 4 and D is moved to 2. The list becomes A, D, B,
            // C and then receives 1, 2, 3, 4, so D gets 2, B gets 3 and C gets 4.
            valueCells.Insert(newValue - 1, cell1);

            //replacing all cell values with the bufferd values
            for (var i = 0; i < valueCells.Count; i++) valueCells[i].Value = buffer[i];
        }
    }
}
