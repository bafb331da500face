/*
 * Holds the two references that the RMES services derived from it need: the parent service
 * context, through which a service can reach other service groups, and the RMES repository context
 * used for data access.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using Core.Repositories.RMES;
    using Core.Services;

    /// <summary>
    /// Servislerin temel sınıfı
    /// </summary>
    public abstract class RMESServiceBase
    {
        /// <summary>
        /// Servis bağlamı
        /// </summary>
        protected readonly IServiceContext ServiceContext;
        /// <summary>
        /// Veritabanı işlemlerinin referansı
        /// </summary>
        protected readonly IRMESRepositoryContext RMESRepositoryContext;

        /// <summary>servislerde kullanılacak temel bileşenler alınır.</summary>
        public RMESServiceBase(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext)
        {
            // Both references are required up front, so derived services can use them without null
            // checks.
            if (serviceContext == null) throw new ArgumentNullException(nameof(serviceContext));
            if (rmesRepositoryContext == null) throw new ArgumentNullException(nameof(rmesRepositoryContext));

            ServiceContext = serviceContext;
            RMESRepositoryContext = rmesRepositoryContext;
        }
    }
}
