/*
 * Reads back from the current user the claims that APIAuthService put into the token, and returns
 * 0 when a claim is absent. A present but non-numeric value makes int.Parse throw.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using R_MES.NG.UI.Core.Services;

namespace Microsoft.AspNetCore.Mvc
{
    public static class ControllerBaseExtensions
    {
        public static int? UserId(this ControllerBase c)
        {
            var claim = c.User.FindFirst(APIAuthService.JwtClaimNameUserId);
            return claim == null ? 0 : int.Parse(claim.Value);
        }

        public static int UserFirmNumber(this ControllerBase c)
        {
            var claim = c.User.FindFirst(APIAuthService.JwtClaimNameERPFirmNo);
            return claim != null ? int.Parse(claim.Value) : 0;
        }

        public static int UserPeriodNumber(this ControllerBase c)
        {
            var claim = c.User.FindFirst(APIAuthService.JwtClaimNameERPPeriodNo);
            return claim != null ? int.Parse(claim.Value) : 0;
        }
    }
}
