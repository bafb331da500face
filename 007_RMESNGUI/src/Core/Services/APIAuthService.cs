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
        public const string JwtCalimNameUserId = "ID";
        public const string JwtCalimNameUserName = "NAME";
        public const string JwtCalimNameERPFirmNo = "ERPFIRM";
        public const string JwtCalimNameERPPeriodNo = "ERPPERIOD";

        public string GenerateToken(int userId, string username, int erpFirmaNo, int erpDonemNo)
        {
            if (username == null)
            {
                throw new ArgumentNullException(nameof(username));
            }

            username = username ?? string.Empty;

            if (!Validations.IsValidERPFirmaNo(erpFirmaNo))
            {
                throw new ArgumentOutOfRangeException(nameof(erpFirmaNo));
            }

            if (!Validations.IsValidERPDonemNo(erpDonemNo))
            {
                throw new ArgumentOutOfRangeException(nameof(erpDonemNo));
            }

            var tokenHandler = new JwtSecurityTokenHandler();
            var key = Settings.AUTH_ENCODING.GetBytes(Settings.AUTH_SECRET);
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new Claim[] {
                new Claim(JwtCalimNameUserId, userId.ToString()),
                new Claim(JwtCalimNameUserName, username),
                new Claim(JwtCalimNameERPFirmNo, erpFirmaNo.ToString()),
                new Claim(JwtCalimNameERPPeriodNo, erpDonemNo.ToString())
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
