/*
 * Looks up SeriLot records matching a SeriLotOptions filter by forwarding the options unchanged to
 * SeriLotRepository; unlike PerspektifReportService, it does not replace a null filter and passes
 * it through as is.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System.Collections.Generic;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;
    using Models.RMES.Filter;

    /// <inheritdoc />
    public class SeriLotService : RMESServiceBase, ISeriLotService
    {
        public SeriLotService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public List<SeriLot> FiltreIleSeriLotBul(SeriLotOptions options)
        {
            return RMESRepositoryContext.SeriLotRepository.FiltreIleBul(options);
        }
    }
}
