/*
 * Provides a fixed snapshot of a linked stack. Nodes are never changed after construction, so a
 * LinkedStack2 and any number of these snapshots can share one node chain. Converting in either
 * direction copies only the top node reference and the count.
 */
using System.Diagnostics;

#pragma warning disable IDE1006 // 命名スタイル

namespace MelbeBex.ViewModel.Internals;

internal class LinkedStackNode2<T>
{
    #region フィールド

    /// <summary>直前のノード</summary>
    public readonly LinkedStackNode2<T> PreviousNode;

    /// <summary>値</summary>
    public readonly T Value;

    #endregion フィールド

    public LinkedStackNode2(LinkedStackNode2<T> previousNode, T value)
    {
        PreviousNode = previousNode;
        Value = value;
    }
}

/// <summary>
/// 不変スタック
/// </summary>
[DebuggerDisplay("Count = {Count}")]
internal readonly struct ImmutableLinkedStack<T>
{
    #region フィールド

    /// <summary>最後に積んだノード</summary>
    public readonly LinkedStackNode2<T> Current;

    /// <summary>要素数</summary>
    public readonly int Count;

    #endregion フィールド

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="stack">スタック</param>
    public ImmutableLinkedStack(LinkedStack2<T> stack)
    {
        // Captures only the top reference and the count. A later Push or Pop on the source stack
        // moves that stack's own _last and leaves this snapshot unchanged.
        Current = stack.Current;
        Count = stack.Count;
    }

    /// <summary>
    /// スタックを取得する
    /// </summary>
    /// <returns>スタック</returns>
    public LinkedStack2<T> ToMutable() => new LinkedStack2<T>(this);
}
