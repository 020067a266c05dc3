/*
 * Contract exposing one read-only object, LinkObject, typed only as object.
 */
namespace BcfEditor.Views.Controls.Tree
{
   internal interface IHighLightLink
   {
      object LinkObject
      {
         get;
      }
   }
}
