namespace R_MES.NG.Core
{
    /// <summary>
    /// Shared range rules for ERP firm and period numbers.
    /// </summary>
    public static class Validations
    {
        /// <summary>
        /// ERP firm numbers run from 1 to 999.
        /// </summary>
        public static bool IsValidERPFirmaNo(int erpFirmaNo)
        {
            return erpFirmaNo >= 1 && erpFirmaNo <= 999;
        }

        /// <summary>
        /// ERP period numbers run from 1 to 99.
        /// </summary>
        public static bool IsValidERPDonemNo(int erpDonemNo)
        {
            return erpDonemNo >= 1 && erpDonemNo <= 99;
        }
    }
}
