namespace BcfEditor.ViewModels
{
	/// <summary>
	/// Commands offered by the main menu; AboutLicense has no summary.
	/// </summary>
	public enum MainCommands
	{
		/// <summary>打开新工程</summary>
		New,
		/// <summary>打开文件</summary>
		Open,
		/// <summary>退出程序</summary>
		Exit,
		/// <summary>帮助</summary>
		Help,
		/// <summary>关于软件</summary>
		About,
        AboutLicense,
        /// <summary>反馈</summary>
        Feedback
    }
}
