// Stand-in for Crystal Reports (CrystalDecisions.Shared, CrystalDecisions.ReportSource), not a
// renderer: only the types the cached-report class in CustomObjects.cs names.
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        // The stand-in keeps no cache; this is only the value handed back to callers.
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(2);
    }
}
