/*
 * Fetches one UretimOperasyon by id from its repository after rejecting ids of zero or below with
 * ArgumentOutOfRangeException; for a positive id with no record, the result is whatever the
 * repository gives for a miss.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;

    /// <inheritdoc />
    public class UretimOperasyonService : RMESServiceBase, IUretimOperasyonService
    {
        public UretimOperasyonService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public UretimOperasyon IdIleUretimOperasyonBul(int uretimOperasyonId)
        {
            if (uretimOperasyonId <= 0) throw new ArgumentOutOfRangeException(nameof(uretimOperasyonId));

            return RMESRepositoryContext.UretimOperasyonRepository.IdIleBul(uretimOperasyonId);
        }
    }
}
