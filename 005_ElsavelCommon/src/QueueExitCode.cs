/*
 * Serializable queue exit outcomes; only Transferred is zero, the default.
 */
using System;

namespace Elsavel.Common
{
    [Serializable]
    public enum QueueExitCode
    {
        UserSelection = -3,
        Forced = -2,
        Abandoned = -1,
        Transferred = 0
    }
}
