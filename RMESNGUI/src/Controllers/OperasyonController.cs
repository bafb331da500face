/*
 * Looks up operations for a list of reference numbers given as one comma-separated path segment,
 * and forwards the parsed integers to OperasyonService.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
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
    public class OperasyonController : ControllerBase
    {
        private IServiceContext _serviceContext;

        public OperasyonController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [HttpGet("referanslar/{referanslar}")]
        public ActionResult<IEnumerable<Operasyon>> ReferansIleOperasyonBul(string referanslar)
        {
            // The pattern accepts only digits separated by single commas, with no spaces and no
            // trailing comma: "12,7" passes and becomes [12, 7], while "12, 7" or "12," gets 400
            // before any parsing.
            if (referanslar == null || !Regex.IsMatch(referanslar, @"^\d+(,\d+)*$"))
            {
                return BadRequest();
            }

            var referansListesi = referanslar.Split(",").Select(x => int.Parse(x)).ToArray();
            return _serviceContext.RMESServiceContext.OperasyonService.ReferansIleOperasyonBul(referansListesi);
        }
    }
}
