/*
 * Reads Istasyon records by id or by a set of ids, and builds the list of UretimOperasyon rows for
 * one station with their Operasyon and Istasyon objects filled in. The station query runs in three
 * repository steps: the rows themselves, then one batched lookup for all their operation ids and
 * one for all their station ids, after which the loaded objects are attached to each row in
 * memory.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Core.Exceptions;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;

    /// <inheritdoc />
    public class IstasyonService : RMESServiceBase, IIstasyonService
    {
        public IstasyonService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public Istasyon IdIleIstasyonBul(int id)
        {
            if (id <= 0) throw new ArgumentOutOfRangeException(nameof(id));

            return RMESRepositoryContext.IstasyonRepository.IdIleBul(id);
        }

        /// <inheritdoc />
        public List<Istasyon> ReferanslarIleIstasyonlariBul(IEnumerable<int> referanslar)
        {
            if (referanslar == null) throw new ArgumentNullException(nameof(referanslar));

            return RMESRepositoryContext.IstasyonRepository.ReferanslarIleBul(referanslar);
        }

        /// <inheritdoc />
        public List<UretimOperasyon> IstasyondakiOperasyonlariAl(int erpFirmaNo, int istasyonId)
        {
            if (!Validations.IsValidERPFirmaNo(erpFirmaNo)) throw new ArgumentOutOfRangeException(nameof(erpFirmaNo));
            if (istasyonId <= 0) throw new ArgumentOutOfRangeException(nameof(istasyonId));

            var uretimOperasyonlar = RMESRepositoryContext.UretimOperasyonRepository.IstasyondakiOperasyonlariAl(erpFirmaNo, istasyonId);
            // Distinct keeps each id once in the batch query; for rows with OperasyonId 5, 5 and 7
            // the lookup receives [5, 7].
            var operasyonRefleri = uretimOperasyonlar.Select(x => x.OperasyonId).Distinct().ToArray();
            var istasyonRefleri = uretimOperasyonlar.Select(x => x.IstasyonId).Distinct().ToArray();
            var operasyonlar = RMESRepositoryContext.OperasyonRepository.ReferansIleBul(operasyonRefleri);
            var istasyonlar = RMESRepositoryContext.IstasyonRepository.ReferanslarIleBul(istasyonRefleri);
            // A row whose id has no match in the loaded list gets null rather than an exception,
            // and every row with the same id points to the same loaded object.
            uretimOperasyonlar.ForEach(x => x.Operasyon = operasyonlar.FirstOrDefault(y => y.Id == x.OperasyonId));
            uretimOperasyonlar.ForEach(x => x.Istasyon = istasyonlar.FirstOrDefault(y => y.Id == x.IstasyonId));
            return uretimOperasyonlar;
        }
    }
}
