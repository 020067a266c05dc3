using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BcfEditor.Core.UpdateCheck;

public static class UpdateCheckUtil {

    public static String MaxVersion = "unknown";
    public static String MaxVersionUsingCurrentLicense = "unknown";

    public const String VersionInfo = nameof(VersionInfo);
    public const String License = nameof(License);
    public const String Editor = nameof(Editor);

    public static Boolean IsUpdateAvailable() {
        var currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
        // Loading fails with an exception when the file cannot be fetched or parsed; nothing here
        // catches it.
        // The exe's .config may point the check at another server; the address here is the default.
        var xdoc = XDocument.Load(System.Configuration.ConfigurationManager.AppSettings["EditorVersionsUrl"] ?? "http://downloads.example/fileadmin/BcfFiles/BcfEditorVersions/EditorVersions.xml");
        var licenseVersion = Core.License.EffectiveLicense.Version;
        // The last VersionInfo element is taken as the newest editor version, so the file must
        // list versions in ascending order.
        MaxVersion = xdoc.Descendants(VersionInfo).LastOrDefault()?.Attribute(Editor)?.Value;
        MaxVersionUsingCurrentLicense = xdoc.Descendants(VersionInfo).FirstOrDefault(vi => vi.Attribute(License)?.Value == licenseVersion )?.Attribute(Editor)?.Value;
        // A MaxVersion that is not a valid version string makes the Version constructor throw.
        return MaxVersion != null && new Version(MaxVersion) > currentVersion;
    }
}
