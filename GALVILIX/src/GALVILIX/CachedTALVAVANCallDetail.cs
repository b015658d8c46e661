/*
 * Wraps the TALVAVANCallDetail report as a designer component that a Crystal Reports viewer can
 * use as a cached report source. CreateReport builds the report, and the fixed properties mark it
 * cacheable, not sharing database logon info, with the default timeout.
 */
namespace GALVILIX
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedTALVAVANCallDetail : Component, ICachedReport
    {
        public virtual ReportDocument CreateReport()
        {
            // Every call builds a new report object, giving it this component's Site so it sits in
            // the same design container.
            return new TALVAVANCallDetail { 
                Site=base.Site
             };
        }

        /// <summary>
        /// Returns null for every request, so no request-specific key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter discards the value, so IsCacheable stays true whatever is assigned; the
            // other two properties' setters work the same way.
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    }
}
