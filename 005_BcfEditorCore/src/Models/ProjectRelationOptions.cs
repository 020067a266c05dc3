namespace BcfEditor.Core.Models
{
	/// <summary>
	/// Model class to store options for project relations.
	/// </summary>
	/// <remarks>
	/// These objects are stored in the undo history.
	/// </remarks>
	public class ProjectRelationOptions
	{
		///	initializes a new instance.
		public ProjectRelationOptions() { }
	}
}
