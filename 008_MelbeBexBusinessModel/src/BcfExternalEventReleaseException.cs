using System;
using System.Runtime.Serialization;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// イベント通知が開放されていない場合に検出される、データセットモデル内の
    /// 例外を表します。
    /// </summary>
    [Serializable]
    public class BcfExternalEventReleaseException : Exception
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public BcfExternalEventReleaseException()
        {
        }

        /// <summary>
        /// メッセージを指定して、インスタンスを初期化します。
        /// </summary>
        public BcfExternalEventReleaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// メッセージと内部例外を指定して、インスタンスを初期化します。
        /// </summary>
        public BcfExternalEventReleaseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// 逆シリアル化のために初期化します。
        /// </summary>
        protected BcfExternalEventReleaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

    }
}
