namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// このクラスはドキュメンテーションのみに使われ、デザイン上は存在しません。
    /// </summary>
    class NamespaceDoc
    {
    }
}
