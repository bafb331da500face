/*
 * Exposes the reporting repositories, here one PerspektifReportRepository built on ADO.NET through
 * the given DbHelper.
 */
using System;

using R_MES.NG.Core.Repositories.Report;
using R_MES.NG.Data.ADO;
using R_MES.NG.Data.ADO.Repositories.Report;
using R_MES.NG.Data.EF;

namespace R_MES.NG.Data.Repositories.Report
{
    public class ReportRepositoryContext : IReportRepositoryContext
    {
        public IPerspektifReportRepository PerspektifReportRepository { get; }

        public ReportRepositoryContext(DbHelper dbHelper, RMESDbContext dbContext)
        {
            // Both arguments must be non-null, or construction fails with ArgumentNullException
            // before any repository is created.
            if (dbHelper == null)
            {
                throw new ArgumentNullException(nameof(dbHelper), "`dbHelper` nesnesi gereklidir");
            }

            if (dbContext == null)
            {
                throw new ArgumentNullException(nameof(dbContext), "`dbContext` nesnesi gereklidir");
            }

            // ADO.NET
            this.PerspektifReportRepository = new PerspektifReportRepository(dbHelper);
        }
    }
}
