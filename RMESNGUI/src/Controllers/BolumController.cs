/*
 * Exposes read-only lookups of a Bolum and of the operators in it, keyed either by a card code or
 * by a password taken from the URL path. Every action forwards its route value unchanged to
 * BolumService through the injected IServiceContext. The class-level Authorize means each call
 * needs a valid bearer token.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using R_MES.NG.Core.Services;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.UI.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class BolumController : ControllerBase
    {
        private readonly IServiceContext _serviceContext;

        public BolumController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        /// <summary>
        /// The route value is spelled kartkodu and the parameter kartKodu; binding still works
        /// because route value names are matched without regard to case.
        /// </summary>
        [HttpGet("kartkodu/{kartkodu}")]
        public ActionResult<Bolum> KartKoduIleBul(string kartKodu)
        {
            return _serviceContext.RMESServiceContext.BolumService.KartKoduIleBolumBul(kartKodu);
        }

        [HttpGet("operator/kartkodu/{kartkodu}")]
        public ActionResult<IEnumerable<Operator>> KartKoduIleBolumdekiOperatorleriBul(string kartKodu)
        {
            return _serviceContext.RMESServiceContext.BolumService.KartKoduIleBolumdekiOperatorleriBul(kartKodu);
        }

        [HttpGet("parola/{parola}")]
        public ActionResult<Bolum> ParolaIleBul(string parola)
        {
            return _serviceContext.RMESServiceContext.BolumService.ParolaIleBolumBul(parola);
        }

        [HttpGet("operator/parola/{parola}")]
        public ActionResult<IEnumerable<Operator>> ParolaIleBolumdekiOperatorleriBul(string parola)
        {
            return _serviceContext.RMESServiceContext.BolumService.ParolaIleBolumdekiOperatorleriBul(parola);
        }
    }
}
