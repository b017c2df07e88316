/*
 * Reads and records the time of the last update check, which may be absent.
 */
using System;

namespace Connected.Core.Services.UpdateCheckServices
{
    public interface IUpdateCheckCache
    {
        DateTime? LastUpdateCheck();
        void SetLastUpdateCheck(DateTime value);
    }
}
