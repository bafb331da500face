/*
 * Serves Istasyon lookups by numeric id, and the production operations at a station, through
 * IstasyonService on the injected IServiceContext.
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
    public class IstasyonController : ControllerBase
    {
        private IServiceContext _serviceContext;

        public IstasyonController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [HttpGet("{id}")]
        public Istasyon IdIleBul(int id)
        {
            return _serviceContext.RMESServiceContext.IstasyonService.IdIleIstasyonBul(id);
        }

        [HttpGet("{id}/operasyon")]
        public ActionResult<IEnumerable<UretimOperasyon>> IstasyondakiOperasyonlariAl(int id)
        {
            // The firm number comes from the ERPFIRM claim of the caller's token, so the same
            // station id can give different operations for callers logged into different firms; a
            // token without that claim passes 0.
            return _serviceContext.RMESServiceContext.IstasyonService.IstasyondakiOperasyonlariAl(this.UserFirmNumber(), id);
        }
    }
}
