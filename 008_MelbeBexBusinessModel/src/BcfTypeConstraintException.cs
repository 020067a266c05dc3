using System;
using System.Runtime.Serialization;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// セルに格納する値が型制約をチェックした際にエラーが発生した例外を示します。
    /// </summary>
    /// <remarks>
    /// このクラスはデータセットのセルに格納する値の検証の結果、
    /// エラーとなる場合に発生します。
    /// 詳細な説明は、クラスの各メンバの記述を参照してください。
    /// </remarks>
    [Serializable]
    public class BcfTypeConstraintException : Exception
    {
        /// <summary>
        /// BcfTypeConstraintException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>
        /// BcfTypeConstraintException クラスの Message プロパティにはシステムが提供する
        /// 適切な値が設定されます。
        /// </remarks>
        public BcfTypeConstraintException()
        {
        }

        /// <summary>
        /// メッセージを指定して、BcfTypeConstraintException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        /// エラーを説明するために内容を示すメッセージ
        /// </param>
        /// <remarks>
        /// このコンストラクタにより BcfTypeConstraintException クラスの Message プロパティに
        /// 渡したメッセージを設定する事ができます。
        /// </remarks>
        public BcfTypeConstraintException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// メッセージと内部例外を指定して、BcfTypeConstraintException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        /// エラーを説明するために内容を示すメッセージ
        /// </param>
        /// <param name="innerException">
        /// 現在の例外の発生原因である例外。innerException パラメータが null でない場合、
        /// 現在の例外は、内部例外を処理中に発生します。
        /// </param>
        /// <remarks>
        /// このコンストラクタにより BcfTypeConstraintException クラスの Message プロパティと、
        /// InnerException プロパティに指定した値を設定する事ができます。
        /// </remarks>
        public BcfTypeConstraintException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、 BcfTypeConstraintException クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関するシリアル化済みオブジェクト データ</param>
        /// <param name="context">転送元または転送先であるコンテキストを格納する構造体。
        /// </param>
        protected BcfTypeConstraintException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
