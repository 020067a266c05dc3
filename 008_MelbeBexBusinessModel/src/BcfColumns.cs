using JetBrains.Annotations;


namespace MelbeBex.BusinessModel
{
}
