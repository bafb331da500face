/*
 * Finds a single Operator by card code or by password, refusing only a null argument and leaving
 * the rest, including empty strings and a missing match, to OperatorRepository.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;

    /// <inheritdoc />
    public class OperatorService : RMESServiceBase, IOperatorService
    {
        public OperatorService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public Operator KartKoduIleOperatorBul(string kartKodu)
        {
            if (kartKodu == null) throw new ArgumentNullException(nameof(kartKodu));

            return RMESRepositoryContext.OperatorRepository.KartKoduIleBul(kartKodu);
        }

        /// <inheritdoc />
        public Operator ParolaIleOperatorBul(string parola)
        {
            // The password is passed on as given, not encrypted or trimmed, unlike the user login
            // in KullaniciService.
            if (parola == null) throw new ArgumentNullException(nameof(parola));

            return RMESRepositoryContext.OperatorRepository.ParolaIleBul(parola);
        }
    }
}
