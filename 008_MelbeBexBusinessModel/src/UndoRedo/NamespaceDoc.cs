namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// このクラスはドキュメンテーションのみに使われ、デザイン上は存在しません。
    /// </summary>
    class NamespaceDoc
    {
    }
}
