using System;
using System.Runtime.Serialization;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// DataColumn の計算にエラーが起こった場合に発生する例外を示します。
    /// </summary>
    /// <remarks>
    /// このクラスはデータセットの列の計算動作に関する処理を実装する際に
    /// 発生したエラーを通知するために使用します。
    /// 詳細な説明は、クラスの各メンバの記述を参照してください。
    /// </remarks>
    [Serializable]
    public class BcfComputeException : Exception
    {
        /// <summary>
        /// BcfComputeException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>
        /// BcfComputeException クラスの Message プロパティにはシステムが提供する
        /// 適切な値が設定されます。
        /// </remarks>
        public BcfComputeException()
        {
        }

        /// <summary>
        /// メッセージを指定して、BcfComputeException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        /// エラーを説明するために内容を示すメッセージ
        /// </param>
        /// <remarks>
        /// このコンストラクタにより BcfComputeException クラスの Message プロパティに
        /// 渡したメッセージを設定する事ができます。
        /// </remarks>
        public BcfComputeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// メッセージと内部例外を指定して、BcfComputeException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        /// エラーを説明するために内容を示すメッセージ
        /// </param>
        /// <param name="innerException">
        /// 現在の例外の発生原因である例外。innerException パラメータが null でない場合、
        /// 現在の例外は、内部例外を処理中に発生します。
        /// </param>
        /// <remarks>
        /// このコンストラクタにより BcfComputeException クラスの Message プロパティと、
        /// InnerException プロパティに指定した値を設定する事ができます。
        /// </remarks>
        public BcfComputeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、 BcfComputeException クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関するシリアル化済みオブジェクト データ</param>
        /// <param name="context">転送元または転送先であるコンテキストを格納する構造体。
        /// </param>
        protected BcfComputeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
