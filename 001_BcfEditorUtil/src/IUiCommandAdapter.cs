/*
 * Contract for linking a Command to one control: event wiring and state updates.
 */
namespace BcfEditor.Util
{
  public interface IUiCommandAdapter
  {
    void AddHandler();

    void RemoveHandler();

    void UpdateState(bool isEnabled, bool isChecked);

    object UiElement { get; }
  }
}
