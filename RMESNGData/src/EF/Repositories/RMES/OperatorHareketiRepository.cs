/*
 * Adds to the generic repository a query for an operator's most recent movement on a given
 * production operation.
 */
using System;
using System.Linq;

using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Data.EF.Repositories.RMES
{
    public class OperatorHareketiRepository : RepositoryBase<OperatorHareketi>, IOperatorHareketiRepository
    {
        public OperatorHareketiRepository(RMESDbContext dbContext)
            : base(dbContext)
        {
        }

        #region IOperatorHareketiRepository Members

        public OperatorHareketi SonOperasyonOperatorHareketiniAl(int operatorId, int uretimOperasyonId)
        {
            if (operatorId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(operatorId));
            }

            if (uretimOperasyonId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(uretimOperasyonId));
            }

            // Filters on both ids, sorts by Tarih newest first and takes one row, returning null
            // when nothing matches; ids of zero or below are rejected before any query runs.
            return Context.OperatorHareketleri.Where(x => x.OperatorId == operatorId)
                                              .Where(x => x.UretimOperasyonId == uretimOperasyonId)
                                              .OrderByDescending(x => x.Tarih)
                                              .FirstOrDefault();
        }

        #endregion
    }
}
