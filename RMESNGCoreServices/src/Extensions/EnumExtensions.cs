using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace R_MES.NG.Core.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The Name of the member's [Display] attribute, or the member name when it has none.
        /// </summary>
        public static string ToDisplayString(this Enum value)
        {
            var name = value.ToString();
            var display = value.GetType().GetField(name)?.GetCustomAttribute<DisplayAttribute>();

            return display?.GetName() ?? name;
        }
    }
}
