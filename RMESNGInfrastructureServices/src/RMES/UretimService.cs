/*
 * Reads Uretim records and their detail, product and operation rows from the RMES repositories by
 * id, by FisNo or by filter. Each method forwards its argument without the range or null checks
 * the sibling services make, so every value reaches the repositories directly.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;
    using Models.RMES.Filter;

    /// <inheritdoc />
    public class UretimService : RMESServiceBase, IUretimService
    {
        public UretimService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext)
        {
        }

        /// <inheritdoc />
        public Uretim IdIleUretimBul(int id)
        {
            return RMESRepositoryContext.UretimRepository.IdIleBul(id);
        }

        /// <inheritdoc />
        public Uretim FisNoIleUretimBul(string uretimNo)
        {
            return RMESRepositoryContext.UretimRepository.FisNoIleBul(uretimNo);
        }

        /// <inheritdoc />
        public List<Uretim> FiltreIleUretimBul(UretimOptions options)
        {
            return RMESRepositoryContext.UretimRepository.FiltreIleBul(options);
        }

        /// <inheritdoc />
        public List<UretimDetay> IdIleUretimDetayBul(int id)
        {
            // The id here is a Uretim id: detail, product and operation rows are looked up by
            // their parent production, not by their own ids.
            return RMESRepositoryContext.UretimDetayRepository.UretimIdIleBul(id);
        }

        /// <inheritdoc />
        public List<UretimMamul> IdIleUretimMamulBul(int id)
        {
            return RMESRepositoryContext.UretimMamulRepository.UretimIdIleBul(id);
        }

        /// <inheritdoc />
        public List<UretimOperasyon> IdIleOperasyonBul(int id)
        {
            return RMESRepositoryContext.UretimOperasyonRepository.UretimIdIleBul(id);
        }

        /// <inheritdoc />
        public Uretim ERPFisIdIleBul(int erpFisId)
        {
            var options = new UretimOptions {ERPFisId = erpFisId};
            // Only ERPFisId is set in the filter; no match gives null, and if several productions
            // match, the first in the order the repository returns is used.
            return RMESRepositoryContext.UretimRepository.FiltreIleBul(options).FirstOrDefault();
        }
    }
}
