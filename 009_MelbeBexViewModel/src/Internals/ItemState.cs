/*
 * Packs an item's state into one int: bits 0 to 14 hold a copy count and bit 17 a filtered flag.
 * AddCopy and RemoveCopy change the count by one, and WithFiltered sets or clears the flag without
 * touching the count. Example: 0x20002 gives Copies 2 and Filtered true.
 */
namespace MelbeBex.ViewModel.Internals {
	/// <summary>
	/// RowViewSource の各項目の状態
	/// </summary>
	struct ItemState {
		// | 17     | 16 | 15 | 14 ... 0 |
		// | Filter |    |    | Copies   |
		private const int FilterMask = 0x20000; // 17th bit を表すマスク

		readonly int _value;
		private ItemState(int value) {
			_value = value;
		}

		public int Copies => _value & 0x7fff;
		public bool Filtered => (_value & FilterMask) != 0;

		public ItemState AddCopy() => new ItemState(_value + 1);

		public ItemState RemoveCopy() => new ItemState(_value - 1);

		public ItemState WithFiltered(bool filtered) {
			var res = _value;
			if (filtered)
				res |= FilterMask;
			else
				res &= ~FilterMask;
			return new ItemState(res);
		}
	}
}
