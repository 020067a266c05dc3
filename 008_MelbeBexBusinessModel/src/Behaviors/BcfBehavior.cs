/*
 * Base for behavior sets: it copies the given items into an array once at construction and
 * enumerates that array. Later changes to the source sequence are not seen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Behaviors
{
	public class BcfBehavior<T> : IEnumerable<T>
	{
		private readonly T[] innerItemsField;

		protected BcfBehavior(IEnumerable<T> behaviorItems)
		{
			if (behaviorItems == null)
			{
				throw new ArgumentNullException("behaviorItems");
			}

			this.innerItemsField = behaviorItems.ToArray();
		}

		#region IEnumerable<T> メンバ

		public IEnumerator<T> GetEnumerator()
		{
			return this.innerItemsField.AsEnumerable().GetEnumerator();
		}

		#endregion

		#region IEnumerable メンバ

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
