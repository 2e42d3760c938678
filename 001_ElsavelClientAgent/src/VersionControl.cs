/*
 * Keeps one runtime version as text and as a parsed Version.
 */
using System;

internal static class VersionControl
{
    public const string RuntimeVersionAsString = "14.1.3.22126";

    public static readonly Version RuntimeVersion = Version.Parse(RuntimeVersionAsString);
}
