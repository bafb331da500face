/*
 * Holds the JWT signing settings as static fields. Startup calls Configure once to replace
 * AUTH_SECRET with the Auth:Secret value before any token is issued or validated.
 */
using System.Text;
using Microsoft.Extensions.Configuration;

namespace R_MES.NG.UI.Core
{
    public static class Settings
    {
        public static Encoding AUTH_ENCODING = Encoding.ASCII;
        public static string AUTH_SECRET = string.Empty;
        public static int AUTH_TOKEN_EXPIRES_HOURS = 24;

        public static void Configure(IConfiguration configuration)
        {
            AUTH_SECRET = configuration.GetSection("Auth").GetSection("Secret").Value;
        }
    }
}
