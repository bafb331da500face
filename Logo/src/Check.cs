/*
 * Argument guards that throw standard argument exceptions for null or out-of-range values; the
 * context classes call them before storing anything.
 */
using System;
using System.Diagnostics;
using Logo.Core;

namespace Logo {

    /// <summary>
    /// The attribute makes the debugger step over these guards rather than into them.
    /// </summary>
    [DebuggerStepThrough]
    public static class Check {
        public static void NotNull(object param, string paramName) {
            if (param == null) {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Null means no reference and passes; only zero or below throws, so 5 passes and 0 throws.
        /// </summary>
        public static void Reference(int? param, string paramName = null) {
            if (param != null && param <= 0) {
                throw new ArgumentOutOfRangeException(paramName);
            }
        }

        /// <summary>
        /// Enum.IsDefined needs an exact named value, so a flag combination without its own name is
        /// rejected; param must not be null, since GetType is called on it.
        /// </summary>
        public static void EnumDefined(Enum param, string paramName) {
            if (!Enum.IsDefined(param.GetType(), param)) {
                throw new ArgumentException(string.Format("The value '{0}' of parameter '{1}' is not defined in '{2}'", param, paramName, param.GetType().FullName));
            }
        }

        public static void FirmNo(short firmNo, string paramName) {
            if (firmNo < Constants.MIN_FIRM_NUMBER || firmNo > Constants.MAX_FIRM_NUMBER) {
                throw new ArgumentOutOfRangeException(paramName);
            }
        }

        public static void PeriodNo(short periodNo, string paramName) {
            if (periodNo < Constants.MIN_PERIOD_NUMBER || periodNo > Constants.MAX_PERIOD_NUMBER) {
                throw new ArgumentOutOfRangeException(paramName);
            }
        }

        /// <summary>
        /// Both bounds are inclusive: with 1 and 5, both 1 and 5 pass and 6 throws.
        /// </summary>
        public static void Range(int value, string paramName, int minimumValue, int maximumValue) {
            if (value < minimumValue || value > maximumValue) {
                throw new ArgumentOutOfRangeException(paramName, string.Format("The '{0}' parameter must be between {1} and {2}.", paramName, minimumValue, maximumValue));
            }
        }
    }
}
