/*
 * Exposes the RMES, ERP and Report service contexts as read-only properties, so one object reaches
 * all three.
 */
using R_MES.NG.Core.Services.ERP;
using R_MES.NG.Core.Services.Report;
using R_MES.NG.Core.Services.RMES;

namespace R_MES.NG.Core.Services
{
    public interface IServiceContext
    {
        IRMESServiceContext RMESServiceContext { get; }
        IERPServiceContext ERPServiceContext { get; }
        IReportServiceContext ReportServiceContext { get; }
    }
}
