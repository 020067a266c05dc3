/*
 * Chooses the resolver type for a target framework and exposes the framework this library was
 * built for. FromFrameworkName compares the identifier case-insensitively and then checks the
 * version, and the first matching rule wins.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;

using JetBrains.Annotations;

namespace BcfEditor.Core.Resolver {
    internal static class ResolverProvider {
        public static FrameworkName DefaultFrameworkName {
            get {
                // Read from this assembly's TargetFrameworkAttribute on every access; First throws
                // if the attribute is absent.
                return new FrameworkName(Assembly.GetExecutingAssembly().GetCustomAttributes<TargetFrameworkAttribute>().First().FrameworkName);
            }
        }

        [CanBeNull]
        public static IResolver FromFrameworkName([NotNull] FrameworkName framework) {
            // Any 4.x from 4.5 up matches, e.g. v4.6.1, while v4.0 falls through and gets no
            // resolver.
            if (framework.Identifier.Equals(".NETFramework", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.Major == 4 && framework.Version.Minor >= 5) {
                return new Net4Resolver(framework);
            }
            // Portable targets need a profile, e.g. .NETPortable,Version=v4.5,Profile=Profile78;
            // without one, no resolver is returned.
            if (framework.Identifier.Equals(".NETPortable", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.Major == 4 && !string.IsNullOrEmpty(framework.Profile)) {
                return new Portable4Resolver(framework);
            }
            if (framework.Identifier.Equals("WindowsPhone", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.Major == 8 && framework.Version.Minor == 0) {
                return new Phone80Resolver(framework);
            }
            if (framework.Identifier.Equals("WindowsPhone", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.Major == 8 && framework.Version.Minor == 1) {
                return new Phone81Resolver(framework);
            }
            if (framework.Identifier.Equals("WindowsPhoneApp", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.Major == 8 && framework.Version.Minor == 1) {
                return new PhoneApp81Resolver(framework);
            }
            if (framework.Identifier.Equals(".NETCore", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.ToString() == "4.5.1") {
                return new Core451Resolver(framework);
            }
            if (framework.Identifier.Equals(".NETCore", StringComparison.InvariantCultureIgnoreCase) &&
                framework.Version.ToString() == "5.0") {
                return new Core50Resolver(framework);
            }
            // Null means no supported resolver exists, and callers must handle it.
            return null;
        }
    }
}
