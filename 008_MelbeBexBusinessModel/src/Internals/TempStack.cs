/*
 * Keeps a current stack of items plus a stack of earlier, flushed segments, each stored as the
 * last node of a former current stack. Push adds to the current stack, Flush moves it into the
 * segments, and Truncate drops only unflushed items, so work since the last Flush can be
 * discarded. ReverseEnumerable and ForEach visit the current stack first, then each segment
 * through ToStack.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
  [DebuggerDisplay("IsEmpty = {IsEmpty}")]
  internal class TempStack<T>
  {
    private readonly LinkedStack<LinkedStackNode<T>> _stacks;
    private readonly LinkedStack<T> _stack;

    public TempStack()
    {
      _stacks = new LinkedStack<LinkedStackNode<T>>();
      _stack = new LinkedStack<T>();
    }

    private TempStack(LinkedStack<LinkedStackNode<T>> stacks)
    {
      _stacks = stacks;
      _stack = new LinkedStack<T>();
    }


    private TempStack(TempStack<T> original)
    {
      _stacks = original._stacks.Copy();
      _stack = new LinkedStack<T>();
    }

    private TempStack(TempStack<T> original, LinkedStack<T> stack)
    {
      _stacks = original._stacks.Copy();
      _stack = stack.Copy();
    }


    public bool IsEmpty => _stack.IsEmpty && _stacks.IsEmpty;


    /// <summary>
    /// Copies only the flushed segments; unflushed items are not carried over, unlike TempCopy.
    /// </summary>
    public TempStack<T> Copy()
    {
      return new TempStack<T>(this);
    }

    public TempStack<T> TempCopy()
    {
      return new TempStack<T>(this, _stack);
    }

    /// <summary>
    /// The current items become one more segment in the copy, whose own current stack starts empty.
    /// </summary>
    public TempStack<T> DeepCopy()
    {
      var stacksCopy = _stacks.Copy();
      if (!_stack.IsEmpty)
        stacksCopy.Push(_stack.LastNode);
      return new TempStack<T>(stacksCopy);
    }


    public TempStack<T> Flush()
    {
      if (!_stack.IsEmpty)
      {
        _stacks.Push(_stack.LastNode);
        _stack.Clear();
      }
      return this;
    }


    public void Clear()
    {
      _stacks.Clear();
      _stack.Clear();
    }

    /// <summary>
    /// Matching items from the current stack and every segment are gathered into one new stack,
    /// which becomes the current stack after everything is cleared; items kept from two segments
    /// therefore end up unflushed.
    /// </summary>
    public void ClearExcept(Func<T, bool> predicate)
    {
      var stack = new LinkedStack<T>();
      if (!_stack.IsEmpty)
        foreach (var item in _stack)
          if(predicate(item))
            stack.Push(item);
      if (!_stacks.IsEmpty)
        foreach (var stackNode in _stacks)
        foreach (var item in stackNode.ToStack())
          if (predicate(item))
            stack.Push(item);

      Clear();
      _stack.Accept(stack);
    }


    public TempStack<T> Push(T item)
    {
      _stack.Push(item);
      return this;
    }

    public IEnumerable<T> ReverseEnumerable()
    {
      if (!_stack.IsEmpty)
        foreach (var item in _stack)
          yield return item;
      if (!_stacks.IsEmpty)
        foreach (var stackNode in _stacks)
        foreach (var item in stackNode.ToStack())
          yield return item;
    }

    public void ForEach(Action<T> action)
    {
      if (!_stack.IsEmpty)
        foreach (var item in _stack)
          action(item);
      if (!_stacks.IsEmpty)
        foreach (var stackNode in _stacks)
        foreach (var item in stackNode.ToStack())
          action(item);
    }

    public TempStack<T> Truncate()
    {
      _stack.Clear();
      return this;
    }

    /// <summary>
    /// The callback sees only unflushed items, the ones about to be dropped.
    /// </summary>
    public TempStack<T> Truncate(Action<T> forEachToTruncate)
    {
      if (!_stack.IsEmpty)
        _stack.ForEach(forEachToTruncate);
      return Truncate();
    }

    internal LinkedStack<T> Stack => _stack;
  }
}
