/*
 * Resolves a Bolum record, or the Operator list tied to it, from either a card code or a password
 * string, acting as a thin guard over BolumRepository. Each method refuses a null argument with
 * ArgumentNullException and otherwise forwards the value unchanged. An empty string passes the
 * guard and reaches the repository, and what comes back, including a missing match, is whatever
 * the repository returns.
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
    public class BolumService : RMESServiceBase, IBolumService
    {
        public BolumService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public Bolum KartKoduIleBolumBul(string kartKodu)
        {
            // Only null is refused here; the card code is not trimmed or checked for length.
            if (kartKodu == null) throw new ArgumentNullException(nameof(kartKodu));

            return RMESRepositoryContext.BolumRepository.KartKoduIleBul(kartKodu);
        }

        /// <inheritdoc />
        public List<Operator> KartKoduIleBolumdekiOperatorleriBul(string kartKodu)
        {
            if (kartKodu == null) throw new ArgumentNullException(nameof(kartKodu));

            return RMESRepositoryContext.BolumRepository.KartKoduIleBolumdekiOperatorleriBul(kartKodu);
        }

        /// <inheritdoc />
        public Bolum ParolaIleBolumBul(string parola)
        {
            if (parola == null) throw new ArgumentNullException(nameof(parola));

            return RMESRepositoryContext.BolumRepository.ParolaIleBul(parola);
        }

        /// <inheritdoc />
        public List<Operator> ParolaIleBolumdekiOperatorleriBul(string parola)
        {
            if (parola == null) throw new ArgumentNullException(nameof(parola));

            return RMESRepositoryContext.BolumRepository.ParolaIleBolumdekiOperatorleriBul(parola);
        }
    }
}
