/*
 * Three ways to redirect: to one parameter, or by a parameter-name or column-name pattern.
 */
using BcfEditor.Core.Models;

namespace BcfEditor.Core.Models
{
    public enum RuntimeTriggerCreationKind { 
        RedirectToSingleParameter ,
        RedirectByParameterNamePattern,
        RedirectByColumnNamePattern,
        
    }
}
