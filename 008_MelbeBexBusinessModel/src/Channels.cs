namespace MelbeBex.BusinessModel
{
}
