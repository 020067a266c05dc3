/*
 * Collects snapshots of stacks. One-element snapshots are kept as plain values in a flat stack,
 * and larger ones are kept whole in a stack of snapshots. A running total of the larger snapshots'
 * sizes lets Count avoid a walk. Enumeration returns all flat values first, most recent first,
 * then each stored snapshot's elements top first, newest snapshot first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelbeBex.ViewModel.Internals;

/// <summary>
/// ワークヒープ
/// </summary>
[DebuggerDisplay("IsEmpty = {IsEmpty}")]
internal class TempHeap<T>
{
    #region フィールド

    /// <summary>ヒープ</summary>
    private readonly LinkedStack2<ImmutableLinkedStack<T>> _stacks;

    /// <summary>フラットな要素のためのスタック</summary>
    private readonly LinkedStack2<T> _stack;

    /// <summary>ヒープの総数を計算するために利用するスタックのサイズ</summary>
    private int _stackSum;

    #endregion フィールド

    #region コンストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TempHeap()
    {
        _stacks = new LinkedStack2<ImmutableLinkedStack<T>>();
        _stack = new LinkedStack2<T>();
        _stackSum = 0;
    }

    #endregion コンストラクタ

    #region プロパティ

    /// <summary>
    /// ヒープが空なら <see langword="true"/>
    /// </summary>
    public bool IsEmpty => _stack.IsEmpty && _stacks.IsEmpty;

    /// <summary>
    /// ヒープ総数
    /// </summary>
    public int Count => _stackSum + _stack.Count;

    #endregion プロパティ

    /// <summary>
    /// ヒープにスタック（またはフラットな同等要素）を積む
    /// </summary>
    /// <param name="items">スタック</param>
    public void Push(ImmutableLinkedStack<T> items)
    {
        // Pushing [a], then [b, c] with c on top, then [d] leaves d and a in _stack and one
        // snapshot in _stacks. Count is then 2 + 2 = 4, and enumeration yields d, a, c, b.
        switch (items.Count)
        {
            case 0:
                return;
            case 1:
                _stack.Push(items.Current.Value);
                return;
            default:
                _stacks.Push(items);
                // Only snapshots of two or more elements add to _stackSum; single values are
                // counted through _stack.Count instead.
                _stackSum += items.Count;
                return;
        }
    }

    /// <summary>
    /// ヒープに有るものを反復する列挙を取得する
    /// </summary>
    /// <returns>ヒープに有るものを反復する列挙</returns>
    // ReSharper disable once ReturnTypeCanBeEnumerable.Global
    public IEnumerable<T> ReverseEnumerable()
    {
        // 常に最近積まれたものを返す

        // 単独な項目
        if (!_stack.IsEmpty)
        {
            foreach (var item in _stack)
            {
                yield return item;
            }
        }

        // 積まれたスタック
        if (!_stacks.IsEmpty)
        {
            foreach (var stack in _stacks)
            {
                // ToMutable builds a stack over the snapshot's shared nodes, so enumerating it
                // does not alter the stored snapshot.
                foreach (var item in stack.ToMutable())
                {
                    yield return item;
                }
            }
        }
    }

    /// <summary>
    /// ヒープに有るものそれぞれを処理する
    /// </summary>
    public void ForEach(Action<T> action)
    {
        // 最近積まれたものを使う

        // 単独な項目
        if (!_stack.IsEmpty)
        {
            foreach (var item in _stack)
            {
                action.Invoke(item);
            }
        }

        // 積まれたスタック
        if (!_stacks.IsEmpty)
        {
            foreach (var stack in _stacks)
            {
                foreach (var item in stack.ToMutable())
                {
                    action.Invoke(item);
                }
            }
        }
    }
}
