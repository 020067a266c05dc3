/*
 * Empty marker types that fill the option type parameters of the new-project schema classes.
 */
using MelbeBex.BusinessModel;


namespace BcfEditor.Views
{
    public class NewProjectColumnOptions
    {
    }

    public class NewProjectTableOptions
    {
    }

    public class NewProjectRuleOptions
    {
    }

    public class NewProjectRelationOptions
    {
    }
}
