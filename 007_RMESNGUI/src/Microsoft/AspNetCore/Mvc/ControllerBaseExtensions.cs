using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using R_MES.NG.UI.Core.Services;

namespace Microsoft.AspNetCore.Mvc
{
    public static class ControllerBaseExtensions
    {
        public static int? UserId(this ControllerBase c)
        {
            var cn = c.User.FindFirst(APIAuthService.JwtCalimNameUserId);
            return cn == null ? 0 : int.Parse(cn.Value);
        }

        public static int UserFirmNumber(this ControllerBase c)
        {
            var cn = c.User.FindFirst(APIAuthService.JwtCalimNameERPFirmNo);
            return cn != null ? int.Parse(cn.Value) : 0;
        }

        public static int UserPeriodNumber(this ControllerBase c)
        {
            var cn = c.User.FindFirst(APIAuthService.JwtCalimNameERPPeriodNo);
            return cn != null ? int.Parse(cn.Value) : 0;
        }
    }
}
