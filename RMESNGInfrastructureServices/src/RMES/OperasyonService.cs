/*
 * Looks up operations by one positive id or by a collection of ids, checking the argument and then
 * passing each lookup to the operation repository on the shared repository context.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using System.Collections.Generic;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;

    /// <inheritdoc />
    public class OperasyonService : RMESServiceBase, IOperasyonService
    {
        /// <summary>
        /// Both contexts go to the base class, which supplies the repository context used by each
        /// lookup.
        /// </summary>
        public OperasyonService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public Operasyon ReferansIleOperasyonBul(int id)
        {
            // Ids start at 1.
            if (id <= 0) throw new ArgumentOutOfRangeException(nameof(id));

            // The repository result is returned unchanged, with no not-found check here.
            return RMESRepositoryContext.OperasyonRepository.ReferansIleBul(id);
        }

        /// <inheritdoc />
        public List<Operasyon> ReferansIleOperasyonBul(IEnumerable<int> referanslar)
        {
            // Only null is rejected; the references go to the repository as given.
            if (referanslar == null) throw new ArgumentNullException(nameof(referanslar));

            // The argument type picks the batch overload of the repository method.
            return RMESRepositoryContext.OperasyonRepository.ReferansIleBul(referanslar);
        }
    }
}
