/*
 * Reports a missing file unless the check is switched off, the path is blank or the file exists on
 * disk. Fatal decides how severe the message is.
 */
using System.IO;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
  public class FileNotFoundValidator : BcfValidatorBase
  {
    [BcfMandatory(Tagging = BcfParameterTagging.Optional)]
    public string FileFullname { get; set; }

    [BcfMandatory(Tagging = BcfParameterTagging.Mandatory)]
    public string Tag { get; set; }

    [BcfProperty(Tagging = BcfParameterTagging.Optional)]
    public bool? Enabled { get; set; }

    [BcfProperty(Tagging = BcfParameterTagging.Optional)]
    public bool? Disabled { get; set; }

    [BcfProperty(Tagging = BcfParameterTagging.Optional)]
    public bool Fatal { get; set; }

    public override BcfValidatorMessage Validate()
    {
      // Enabled and Disabled are nullable, so a null value never suppresses the check; only an
      // explicit false or true does.
      if (Enabled == false) return null;
      if (Disabled == true) return null;
      if (string.IsNullOrWhiteSpace(FileFullname)) return null;
      if (File.Exists(FileFullname)) return null;
      // The second flag is the negation of Fatal, and Fatal is also copied onto the message.
      return new ProjectValidatorMessage(false, !Fatal, false, string.Format("File '{0}' not found", FileFullname)){Fatal = Fatal};
    }
  }
}
