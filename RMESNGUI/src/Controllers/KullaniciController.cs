/*
 * Handles the login side of the API: it lists the ERP firms open to a user and issues a signed JWT
 * once the user's credentials, R-MES NG usage right and firm right are checked. Both of those
 * actions allow anonymous calls, while OAuth needs a valid token. JetonAl looks the user up
 * through KullaniciService, fills a missing firm or period from the user's defaults and validates
 * them. It then hands the final values to APIAuthService, whose token later feeds the
 * UserFirmNumber and UserPeriodNumber extensions.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using R_MES.NG.Core;
using R_MES.NG.Core.Exceptions;
using R_MES.NG.Core.Services;
using R_MES.NG.Models.ERP;
using R_MES.NG.UI.Core.Services;

namespace R_MES.NG.UI.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class KullaniciController : ControllerBase
    {
        private IServiceContext _serviceContext;

        public KullaniciController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [AllowAnonymous]
        [HttpGet("erp/firma")]
        public ActionResult<IEnumerable<Firma>> KullaniciyaTanimliERPFirmalariniAl([Required][FromQuery] string kullaniciAdi, [FromQuery] string parola)
        {
            // A missing password is passed on as string.Empty rather than null.
            return _serviceContext.RMESServiceContext.KullaniciService.KullaniciyaTanimliERPFirmalariniAl(kullaniciAdi, parola ?? string.Empty);
        }

        /// <summary>
        /// Needs no logic: because the class carries Authorize, reaching this action at all shows
        /// the caller's bearer token was accepted, and it then answers true.
        /// </summary>
        [HttpGet("oauth")]
        public JsonResult OAuth()
        {
            return new JsonResult(true);
        }

        /// <summary>
        /// Gönderilen kullanıcı adı, parola ve firma numarasına göre bir kullanıcıya jeton üretip geri
        /// göndermek için kullanılır. Bu web servis kimlik doğrulaması olmadan
        /// kullanılabilir
        /// </summary>
        /// <param name="kullaniciAdi">Kullanıcı Adı</param>
        /// <param name="parola">Kullanıcı Parolası</param>
        /// <param name="erpFirmaNo">ERP firma numarası</param>
        /// <param name="erpDonemNo">ERP dönem numarası</param>
        [AllowAnonymous]
        [HttpGet("jetonal")]
        public JsonResult JetonAl([Required][FromQuery] string kullaniciAdi, [FromQuery] string parola, [FromQuery] int erpFirmaNo, [FromQuery] int erpDonemNo)
        {
            if (kullaniciAdi == null)
            {
                throw new System.ArgumentNullException(nameof(kullaniciAdi));
            }

            var userService = _serviceContext.RMESServiceContext.KullaniciService;
            var user = userService.KullaniciBul(kullaniciAdi, parola ?? string.Empty);
            // An unknown user or a wrong password gives a JSON null body rather than an error,
            // unlike the permission failures below, which throw.
            if (user == null)
            {
                return new JsonResult(null);
            }

            // Zero means the query left the value out; for example erpFirmaNo=0 with a user
            // default of 5 continues as firm 5.
            if (erpFirmaNo == 0)
            {
                erpFirmaNo = user.VarsayilanFirmaNo;
            }

            if (erpDonemNo == 0)
            {
                erpDonemNo = user.VarsayilanDonemNo;
            }

            // Only the case where both are still zero returns this message; a single remaining
            // zero goes on to the Validations checks.
            if (erpFirmaNo == 0 && erpDonemNo == 0)
            {
                return new JsonResult(new { success = false, message = "Lütfen firma ve dönem seçin veya kullanıcıya varsayılan olarak tanımlama yapın." });
            }

            if (!Validations.IsValidERPFirmaNo(erpFirmaNo))
            {
                throw new System.ArgumentOutOfRangeException(nameof(erpFirmaNo));
            }

            if (!Validations.IsValidERPDonemNo(erpDonemNo))
            {
                throw new System.ArgumentOutOfRangeException(nameof(erpDonemNo));
            }

            if (!userService.YetkiVarMi(user.Id, Models.RMES.KullaniciYetki.RMESNGKullanimYetkisi))
            {
                throw new RMESException($"'{user.Ad}' kullanıcının R-MES NG kullanım yetkisi bulunmamaktadır");
            }

            if (!userService.KullanicininFirmaYetkisiVarMi(user.Id, erpFirmaNo))
            {
                throw new RMESException($"{user.Ad} kullanıcısının {erpFirmaNo} numaralı firma için yetkisi yok");
            }

            var authService = new APIAuthService();
            var token = authService.GenerateToken(user.Id, user.Ad, erpFirmaNo, erpDonemNo);
            return new JsonResult(new { success = true, token });
        }
    }
}
