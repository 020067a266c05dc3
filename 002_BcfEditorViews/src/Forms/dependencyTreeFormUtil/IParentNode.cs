/*
 * Contract for a node that exposes its child objects as an untyped, read-only array.
 */
namespace BcfEditor.Views.Forms.dependencyTreeFormUtil
{
   internal interface IParentNode
   {
      object[] ChildObjects { get; }
   }
}
