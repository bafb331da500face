namespace Logo.Core
{
    /// <summary>
    /// Sabitler.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Firma numarasi en kucuk deger.
        /// </summary>
        public const short MIN_FIRM_NUMBER = 1;

        /// <summary>
        /// Firma numarasi en buyuk deger.
        /// </summary>
        public const short MAX_FIRM_NUMBER = 999;

        /// <summary>
        /// Firma donemi en kucuk deger.
        /// </summary>
        public const short MIN_PERIOD_NUMBER = 1;

        /// <summary>
        /// Firma donemi en buyuk deger.
        /// </summary>
        public const short MAX_PERIOD_NUMBER = 99;
    }
}
