/*
 * Keeps nested transactions in last-in, first-out order; Peek and Pop act on the innermost one and
 * throw on an empty stack, as Stack<T> does.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internal
{
	internal class TransactionStack 
	{
		[NotNull]
		private readonly Stack<BcfTransaction> innerStackField;

		public TransactionStack()
		{
			innerStackField = new Stack<BcfTransaction>();
		}

		public int Count
		{
			get
			{ 
				return innerStackField.Count;
			}
		}

		public void Push([NotNull] BcfTransaction transaction)
		{
			innerStackField.Push(transaction);
		}

		public void Pop()
		{
			innerStackField.Pop();
		}

		[NotNull]
		public BcfTransaction Peek()
		{
			return innerStackField.Peek();
		}

		public void Discard()
		{
			// ToArray yields innermost first, so transactions are discarded from the top down over
			// a snapshot, then the stack is emptied.
			BcfTransaction[] items = innerStackField.ToArray();
			foreach (BcfTransaction item in items)
			{
				item.Discard();
			}
			innerStackField.Clear();
		}

	}

}
