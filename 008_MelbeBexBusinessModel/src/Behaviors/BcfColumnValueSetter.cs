/*
 * Column behavior that writes a value into a cell through the cell's internal setter, unless
 * CanSet has been turned off; in that case SetValue does nothing after the null check.
 */
namespace MelbeBex.BusinessModel.Behaviors
{
	public class BcfColumnValueSetter : BcfColumnBehaviorItemBase
	{
		public BcfColumnValueSetter() : base() {}

		public virtual bool CanSet {
			set { canSetField = value; }
			get { return canSetField; }
		}

		public virtual void SetValue(BcfCell cell, object value) {
            if (cell == null)
                throw new System.ArgumentNullException("cell");
            if (CanSet)
                cell.SetValueInternalSetter(value);
        }

		private bool canSetField = true;
	}
}
