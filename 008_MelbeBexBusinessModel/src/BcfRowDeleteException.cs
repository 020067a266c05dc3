using System;
using System.Runtime.Serialization;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// BcfDataRow の削除にエラーが起こった場合に発生する例外を示します。
    /// </summary>
    /// <remarks>
    /// このクラスはデータセットの指定された行の削除が行えない場合に
    /// 発生します。
    /// 詳細な説明は、クラスの各メンバの記述を参照してください。
    /// </remarks>
    [Serializable]
    public class BcfRowDeleteException : Exception
    {
        /// <summary>
        /// BcfRowDeleteException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>
        /// BcfRowDeleteException クラスの Message プロパティにはシステムが提供する
        /// 適切な値が設定されます。
        /// </remarks>
        public BcfRowDeleteException()
        {
        }

        /// <summary>
        /// メッセージを指定して、BcfRowDeleteException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        /// エラーを説明するために内容を示すメッセージ
        /// </param>
        /// <remarks>
        /// このコンストラクタにより BcfRowDeleteException クラスの Message プロパティに
        /// 渡したメッセージを設定する事ができます。
        /// </remarks>
        public BcfRowDeleteException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// メッセージと内部例外を指定して、BcfRowDeleteException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        /// エラーを説明するために内容を示すメッセージ
        /// </param>
        /// <param name="innerException">
        /// 現在の例外の発生原因である例外。innerException パラメータが null でない場合、
        /// 現在の例外は、内部例外を処理中に発生します。
        /// </param>
        /// <remarks>
        /// このコンストラクタにより BcfRowDeleteException クラスの Message プロパティと、
        /// InnerException プロパティに指定した値を設定する事ができます。
        /// </remarks>
        public BcfRowDeleteException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、 BcfRowDeleteException クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関するシリアル化済みオブジェクト データ</param>
        /// <param name="context">転送元または転送先であるコンテキストを格納する構造体。
        /// </param>
        protected BcfRowDeleteException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
