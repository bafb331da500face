/*
 * Exposes two authenticated POST endpoints under api/operator/hareketler that pass operator
 * movement requests from the JSON body to OperatorHareketiService, reached through the injected
 * IServiceContext. Both reply with JSON true once the service call returns.
 */
using R_MES.NG.Core.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using R_MES.NG.UI.RequestModels;

namespace R_MES.NG.UI.Controllers
{

    [Route("api/operator/hareketler")]
    [ApiController]
    [Authorize]
    public class OperatorHareketiController : ControllerBase
    {
        IServiceContext _serviceContext;

        public OperatorHareketiController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [HttpPost("ekle")]
        public JsonResult OperatorHareketiEkle([Required][FromBody] OperatorHareketiEkleParametreler parametreler)
        {
            // The body's operator references, production operation references and Islem are passed
            // through unchanged.
            _serviceContext.RMESServiceContext.OperatorHareketiService.OperatorHareketiEkle(
                parametreler.OperatorReferanslari,
                parametreler.UretimOperasyonReferanslari,
                parametreler.Islem);

            // The reply is always true and is sent only after the service call returns, so an
            // exception from the service reaches the caller instead of a false.
            return new JsonResult(true);
        }

        [HttpPost("istasyondaki-tum-operasyonlara-ekle")]
        public JsonResult IstasyondakiTumOperasyonlaraOperatorHareketiEkle([Required][FromBody] IstasyonOperatorHareketiEkleParametreler parametreler)
        {
            // Unlike the ekle endpoint, this call puts the value of this.UserFirmNumber() ahead of
            // the body's station id, operator references and Islem.
            _serviceContext.RMESServiceContext.OperatorHareketiService.IstasyondakiTumOperasyonlaraOperatorHareketiEkle(
                this.UserFirmNumber(),
                parametreler.IstasyonId,
                parametreler.OperatorReferanslari,
                parametreler.Islem);

            return new JsonResult(true);
        }
    }
}
