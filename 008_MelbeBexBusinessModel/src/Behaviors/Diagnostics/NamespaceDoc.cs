namespace MelbeBex.BusinessModel.Behaviors.Diagnostics
{
    /// <summary>
    /// このクラスはドキュメンテーションのみに使われ、デザイン上は存在しません。
    /// </summary>
    class NamespaceDoc
    {
    }
}
