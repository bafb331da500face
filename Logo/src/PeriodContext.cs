/*
 * Scopes data access to one period within one firm: every property builds a new repository and
 * hands it the shared helper, the root and firm contexts, and this object. The firm number comes
 * from the parent FirmContext rather than a parameter, so it always matches the firm the period
 * was requested from. Outside the assembly, instances come from FirmContext.GetPeriodContext.
 */
using Logo.Core.Data;
using Logo.Repositories;

namespace Logo {
    public class PeriodContext {
        /// <summary>
        /// This is the same helper instance as the parent firm and root contexts use, and it stays
        /// usable only until the root LogoContext is disposed.
        /// </summary>
        public readonly IDbHelper Database;
        /// <summary>
        /// It is public here, unlike FirmContext's private reference, so code holding only a
        /// PeriodContext can reach the root-level repositories.
        /// </summary>
        public readonly LogoContext LogoContext;
        public readonly FirmContext FirmContext;
        public readonly short FirmNumber;

        public readonly short PeriodNumber;

        /// <summary>
        /// Each access gives a new repository, so repeated reads of BNFICHE return different
        /// objects that share the same helper.
        /// </summary>
        public LG_FFF_PP_BNFICHERepository BNFICHE { get { return new LG_FFF_PP_BNFICHERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_BNFLINERepository BNFLINE { get { return new LG_FFF_PP_BNFLINERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_CLFICHERepository CLFICHE { get { return new LG_FFF_PP_CLFICHERepository(Database, LogoContext, FirmContext, this); } }
        
        public LG_FFF_PP_CLFLINERepository CLFLINE { get { return new LG_FFF_PP_CLFLINERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_EARCHIVEDETRepository EARCHIVEDET { get { return new LG_FFF_PP_EARCHIVEDETRepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_EINVOICEDETRepository EINVOICEDET { get { return new LG_FFF_PP_EINVOICEDETRepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_EMFICHERepository EMFICHE { get { return new LG_FFF_PP_EMFICHERepository(Database, LogoContext, FirmContext, this); } }
        
        public LG_FFF_PP_EMFLINERepository EMFLINE { get { return new LG_FFF_PP_EMFLINERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_INVOICERepository INVOICE { get { return new LG_FFF_PP_INVOICERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_ORFICHERepository ORFICHE { get { return new LG_FFF_PP_ORFICHERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_ORFLINERepository ORFLINE { get { return new LG_FFF_PP_ORFLINERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_PAYTRANSRepository PAYTRANS { get { return new LG_FFF_PP_PAYTRANSRepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_PERDOCRepository PERDOC { get { return new LG_FFF_PP_PERDOCRepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_SERILOTNRepository SERILOTN { get { return new LG_FFF_PP_SERILOTNRepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_SLTRANSRepository SLTRANS { get { return new LG_FFF_PP_SLTRANSRepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_STFICHERepository STFICHE { get { return new LG_FFF_PP_STFICHERepository(Database, LogoContext, FirmContext, this); } }

        public LG_FFF_PP_STLINERepository STLINE { get { return new LG_FFF_PP_STLINERepository(Database, LogoContext, FirmContext, this); } }

        public LV_FFF_PP_GNTOTSTRepository GNTOTST { get { return new LV_FFF_PP_GNTOTSTRepository(Database, LogoContext, FirmContext, this); } }
        
        /// <summary>
        /// All arguments are checked before anything is stored, so a failing check leaves no
        /// half-filled object. The period range is checked again after GetPeriodContext did so,
        /// which also covers any other internal caller.
        /// </summary>
        internal PeriodContext(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, short periodNumber) {
            Check.NotNull(dbHelper, "dbHelper");
            Check.NotNull(logoContext, "logoContext");
            Check.NotNull(firmContext, "firmContext");
            Check.PeriodNo(periodNumber, "periodNumber");

            this.Database = dbHelper;
            this.LogoContext = logoContext;
            this.FirmContext = firmContext;
            // Read from the firm context instead of passed in, so FirmNumber cannot disagree with
            // FirmContext.FirmNumber.
            this.FirmNumber = firmContext.FirmNumber;
            this.PeriodNumber = periodNumber;
        }
    }
}
