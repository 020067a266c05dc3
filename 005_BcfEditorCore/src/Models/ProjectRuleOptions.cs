namespace BcfEditor.Core.Models
{
	/// <summary>
	/// Model class for storing options for project rule table.
	/// </summary>
	/// <remarks>
	/// These objects are stored in the undo history.
	/// </remarks>
	public class ProjectRuleOptions
	{
		///	initializes a new instance.
		public ProjectRuleOptions() { }
	}
}
