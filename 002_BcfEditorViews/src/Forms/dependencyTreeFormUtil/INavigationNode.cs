/*
 * Contract for a dependency-tree node that exposes, read-only, the BcfRow it targets.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil
{
   internal interface INavigationNode
   {
      BcfRow TargetRow { get; }
   }
}
