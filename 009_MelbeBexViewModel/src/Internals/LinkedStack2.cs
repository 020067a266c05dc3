/*
 * Implements a singly linked stack whose nodes are immutable and shared. Push allocates a node
 * that points at the previous top, Pop just moves the top reference, and Copy or a snapshot reuses
 * the same chain in constant time. Enumeration runs on a private copy and yields values from the
 * top down, so iterating never changes the stack it reads. Items, ForEach and ToList all go
 * through the nested Enumerator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

#pragma warning disable IDE1006 // 命名スタイル

namespace MelbeBex.ViewModel.Internals;

internal static class LinkedStack2Extensions
{
    /// <summary>
    /// Extension methods can run on a null receiver, so a null stack or heap reports 0 here instead
    /// of throwing.
    /// </summary>
    public static int Count2<T>(this LinkedStack2<T> self) => self?.Count ?? 0;

    public static int Count2<T>(this TempHeap<T> self) => self?.Count ?? 0;
}

internal static class LinkedStack2
{
    /// <summary>
    /// Items are pushed in sequence order, so the last item ends on top and enumeration returns
    /// them reversed; for example, 1, 2, 3 comes back as 3, 2, 1.
    /// </summary>
    public static LinkedStack2<T> FromEnumerable<T>(IEnumerable<T> items)
    {
        var result = new LinkedStack2<T>();
        foreach (var item in items)
        {
            result.Push(item);
        }

        return result;
    }
}

/// <summary>
/// ベーススタック
/// </summary>
[DebuggerDisplay("Count = {Count}")]
internal class LinkedStack2<T>
{
    #region フィールド

    /// <summary>最後に積んだノード</summary>
    private LinkedStackNode2<T> _last;

    /// <summary>要素数</summary>
    private int _count;

    #endregion フィールド

    #region コンストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public LinkedStack2()
    {
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="stack">スタック</param>
    public LinkedStack2(ImmutableLinkedStack<T> stack)
    {
        _last = stack.Current;
        _count = stack.Count;
    }

    #endregion コンストラクタ

    /// <summary>
    /// スタックを取得する
    /// </summary>
    /// <returns>スタック</returns>
    public ImmutableLinkedStack<T> ToImmutable() => new ImmutableLinkedStack<T>(this);

    /// <summary>
    /// 要素を積む
    /// </summary>
    /// <param name="items">積む要素のコレクション</param>
    public void PushRange(IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            Push(item);
        }
    }

    /// <summary>
    /// 要素を積む
    /// </summary>
    /// <param name="value">積む要素</param>
    public void Push(T value)
    {
        _last = new LinkedStackNode2<T>(_last, value);
        _count++;
    }

    internal void Clear()
    {
        _last = null;
        _count = 0;
    }

    /// <summary>
    /// 最後に積んだ要素を捨てる
    /// </summary>
    public void Pop()
    {
        // Pop and Peek read _last without a check. On an empty stack, where _last is null, they
        // throw NullReferenceException, so callers test IsEmpty first.
        _last = _last.PreviousNode;
        _count--;
    }

    #region プロパティ

    /// <summary>
    /// 空なら <see langword="true"/>
    /// </summary>
    public bool IsEmpty => _count == 0;

    /// <summary>
    /// 要素数
    /// </summary>
    public int Count => _count;

    #endregion プロパティ

    /// <summary>
    /// 最後に積んだ要素を取得する
    /// </summary>
    public T Peek() => _last.Value;

    public Enumerator GetEnumerator() => new Enumerator(this);

    /// <summary>
    /// Wraps the struct enumerator in an iterator so the stack can be passed where an
    /// IEnumerable&lt;T&gt; is needed. A foreach on the stack itself binds to GetEnumerator
    /// directly.
    /// </summary>
    public IEnumerable<T> Items
    {
        get
        {
            var ie = GetEnumerator();
            while (ie.MoveNext())
            {
                var current = ie.Current;
                yield return current;
            }
        }
    }

    /// <summary>
    /// コピーを生成する
    /// </summary>
    /// <returns>コピー</returns>
    public LinkedStack2<T> Copy()
    {
        // Shares the node chain instead of duplicating it. Nodes are readonly, so later pushes or
        // pops on either stack only move that stack's own _last.
        var result = new LinkedStack2<T>();
        result._last = Current;
        result._count = Count;
        return result;
    }

    public LinkedStackNode2<T> Current => _last;

    public void ForEach(Action<T> action)
    {
        foreach (var data in this)
        {
            action.Invoke(data);
        }
    }

    public List<T> ToList()
    {
        // Capacity is preset to Count, and items are added top first.
        var result = new List<T>(Count);
        foreach (var item in this)
        {
            result.Add(item);
        }

        return result;
    }

    #region 入れ子型

    /// <summary>
    /// 列挙子
    /// </summary>
    public struct Enumerator
    {
        #region フィールド

        /// <summary>スタック</summary>
        private readonly LinkedStack2<T> _list;

        /// <summary>IEnumerator が初期化された時に false、それ以降移動があると true となるフラグ</summary>
        private bool _initialized;

        #endregion フィールド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Enumerator(LinkedStack2<T> list)
        {
            // Works on a copy so that popping during iteration leaves the enumerated stack
            // untouched.
            _list = list.Copy();
            _initialized = false;
        }

        /// <summary>
        /// 次へ
        /// </summary>
        /// <returns>次の要素が取得できれば <see langword="true"/></returns>
        public bool MoveNext()
        {
            // The first call only marks the start, which leaves the top element as Current; each
            // later call pops one. For a stack holding 1 then 2, the calls return true (Current
            // 2), true (Current 1), then false.
            if (_initialized)
            {
                _list.Pop();
            }
            else
            {
                _initialized = true;
            }
            return !_list.IsEmpty;
        }

        /// <summary>
        /// 現在の要素
        /// </summary>
        public T Current => _list.Peek();
    }

    #endregion 入れ子型
}
