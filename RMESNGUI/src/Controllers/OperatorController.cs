/*
 * Finds a single operator by card code or by a password taken from the URL path, and passes the
 * value unchanged to OperatorService on the injected IServiceContext. The class-level Authorize
 * requires a valid bearer token for both actions.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using R_MES.NG.Core.Services;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.UI.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class OperatorController : ControllerBase
    {
        private readonly IServiceContext _serviceContext;

        public OperatorController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [HttpGet("kartkodu/{kartkodu}")]
        public ActionResult<Operator> KartKoduIleBul(string kartKodu)
        {
            // The route value kartkodu binds to kartKodu because route names are matched without
            // regard to case.
            return _serviceContext.RMESServiceContext.OperatorService.KartKoduIleOperatorBul(kartKodu);
        }

        [HttpGet("parola/{parola}")]
        public ActionResult<Operator> ParolaIleBul(string parola)
        {
            return _serviceContext.RMESServiceContext.OperatorService.ParolaIleOperatorBul(parola);
        }
    }
}
