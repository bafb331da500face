/*
 * Builds the HMAC-SHA256 signed JWT that KullaniciController.JetonAl returns, carrying the user
 * id, user name, ERP firm and period as string claims. The claim names are public constants so
 * ControllerBaseExtensions can read the same claims back. The signing key comes from Settings,
 * which Startup also uses to validate incoming tokens.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.IdentityModel.Logging;
using Microsoft.IdentityModel.Tokens;
using R_MES.NG.Core;
using R_MES.NG.Core.Exceptions;

namespace R_MES.NG.UI.Core.Services
{
    public class APIAuthService
    {
        public const string JwtClaimNameUserId = "ID";
        public const string JwtClaimNameUserName = "NAME";
        public const string JwtClaimNameERPFirmNo = "ERPFIRM";
        public const string JwtClaimNameERPPeriodNo = "ERPPERIOD";

        public string GenerateToken(int userId, string username, int erpFirmaNo, int erpDonemNo)
        {
            if (username == null)
            {
                throw new ArgumentNullException(nameof(username));
            }

            // These repeat the checks JetonAl already runs, so the method throws the same
            // exceptions when called from anywhere else.
            if (!Validations.IsValidERPFirmaNo(erpFirmaNo))
            {
                throw new ArgumentOutOfRangeException(nameof(erpFirmaNo));
            }

            if (!Validations.IsValidERPDonemNo(erpDonemNo))
            {
                throw new ArgumentOutOfRangeException(nameof(erpDonemNo));
            }

            var tokenHandler = new JwtSecurityTokenHandler();
            // Startup builds its validation key with Encoding.ASCII from the same secret;
            // AUTH_ENCODING must keep giving identical bytes, or every issued token fails
            // validation.
            var key = Settings.AUTH_ENCODING.GetBytes(Settings.AUTH_SECRET);
            // With the default of 24 hours the token expires 24 hours after UtcNow at creation;
            // setting AUTH_TOKEN_EXPIRES_HOURS to 0 leaves Expires null.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new Claim[] {
                new Claim(JwtClaimNameUserId, userId.ToString()),
                new Claim(JwtClaimNameUserName, username),
                new Claim(JwtClaimNameERPFirmNo, erpFirmaNo.ToString()),
                new Claim(JwtClaimNameERPPeriodNo, erpDonemNo.ToString())
            }),
                Expires = Settings.AUTH_TOKEN_EXPIRES_HOURS != 0 ? DateTime.UtcNow.AddHours(Settings.AUTH_TOKEN_EXPIRES_HOURS) : (DateTime?)null,
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature)
            };

            IdentityModelEventSource.ShowPII = false;
            var token = tokenHandler.CreateToken(tokenDescriptor);
            return tokenHandler.WriteToken(token);
        }
    }
}
