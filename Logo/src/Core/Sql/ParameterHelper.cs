/*
 * Escapes text for single-quoted SQL literals by doubling each quote; the LIKE variant also turns
 * * wildcards into %, so O'Ne* becomes O''Ne%.
 */
namespace Logo.Core.Sql
{
    public class ParameterHelper
    {
        public string EscapeString(string value)
        {
            Check.NotNull(value, nameof(value));
            return value.Replace("'", "''");
        }

        public string EscapeLikeString(string value)
        {
            Check.NotNull(value, nameof(value));
            value = EscapeString(value);
            value = value.Replace("*", "%");

            return value;
        }
    }
}
