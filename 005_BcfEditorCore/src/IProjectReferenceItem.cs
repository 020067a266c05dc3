namespace BcfEditor.Core {
    /// <summary>
    /// One reference read from a project file: a library (LibRef) or another project (ProjectRef).
    /// </summary>
    public interface IProjectReferenceItem {
    }
}
