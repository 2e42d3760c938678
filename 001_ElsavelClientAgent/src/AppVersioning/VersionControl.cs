/*
 * Holds the runtime version both as text and as a Version parsed once from that text.
 */
namespace AppVersioning {

    using System;

    internal static class VersionControl {
        public const string RuntimeVersionAsString = "14.7.17.25229";
        public static readonly Version RuntimeVersion = Version.Parse(RuntimeVersionAsString);
    }

}
