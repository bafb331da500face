/*
 * Scopes data access to one firm number: each property hands out a newly built repository that
 * receives the shared database helper, the parent LogoContext and this context. Outside the
 * assembly, instances come from LogoContext.GetFirmContext, which checks the number first.
 * GetPeriodContext narrows further to one period and passes the same helper down, so all three
 * levels work over one helper instance.
 */
using Logo.Core.Data;
using Logo.Repositories;

namespace Logo {
    public class FirmContext {
        /// <summary>
        /// This is the same helper instance as the parent LogoContext's, so disposing that
        /// LogoContext disposes it for this context too.
        /// </summary>
        public readonly IDbHelper Database;
        private readonly LogoContext _logoContext;

        /// <summary>
        /// The constructor checks it against the firm-number limits, and every PeriodContext
        /// created here copies it.
        /// </summary>
        public readonly short FirmNumber;
        
        /// <summary>
        /// Each access builds a new repository, so two reads of BANKACC give two distinct objects;
        /// keep a local reference when several calls should share one instance.
        /// </summary>
        public LG_FFF_BANKACCRepository BANKACC { get { return new LG_FFF_BANKACCRepository(Database, _logoContext, this); } }

        public LG_FFF_CLCARDRepository CLCARD { get { return new LG_FFF_CLCARDRepository(Database, _logoContext, this); } }

        public LG_FFF_CRDACREFRepository CRDACREF { get { return new LG_FFF_CRDACREFRepository(Database, _logoContext, this); } }

        public LG_FFF_DECARDSRepository DECARDS { get { return new LG_FFF_DECARDSRepository(Database, _logoContext, this); } }
        
        public LG_FFF_EMUHACCRepository EMUHACC { get { return new LG_FFF_EMUHACCRepository(Database, _logoContext, this); } }

        public LG_FFF_ITEMSRepository ITEMS { get { return new LG_FFF_ITEMSRepository(Database, _logoContext, this); } }

        public LG_FFF_ITMUNITARepository ITMUNITA { get { return new LG_FFF_ITMUNITARepository(Database, _logoContext, this); } }

        public LG_FFF_LOCATIONRepository LOCATION { get { return new LG_FFF_LOCATIONRepository(Database, _logoContext, this); } }

        public LG_FFF_PAYLINESRepository PAYLINES { get { return new LG_FFF_PAYLINESRepository(Database, _logoContext, this); } }

        public LG_FFF_PAYPLANSRepository PAYPLANS { get { return new LG_FFF_PAYPLANSRepository(Database, _logoContext, this); } }

        public LG_FFF_SHIPINFORepository SHIPINFO { get { return new LG_FFF_SHIPINFORepository(Database, _logoContext, this); } }
        
        public LG_FFF_SRVCARDRepository SRVCARD { get { return new LG_FFF_SRVCARDRepository(Database, _logoContext, this); } }

        public LG_FFF_UNITBARCODERepository UNITBARCODE { get { return new LG_FFF_UNITBARCODERepository(Database, _logoContext, this); } }

        public LG_FFF_UNITSETFRepository UNITSETF { get { return new LG_FFF_UNITSETFRepository(Database, _logoContext, this); } }

        public LG_FFF_UNITSETLRepository UNITSETL { get { return new LG_FFF_UNITSETLRepository(Database, _logoContext, this); } }



        public LG_FFF_PRCLISTRepository PRCLIST { get { return new LG_FFF_PRCLISTRepository(Database, _logoContext, this); } }

        public LG_FFF_PROJECTRepository PROJECT { get { return new LG_FFF_PROJECTRepository(Database, _logoContext, this); } }

        public LG_FFF_SPECODESRepository SPECODES { get { return new LG_FFF_SPECODESRepository(Database, _logoContext, this); } }

        public LG_FFF_VARIANTRepository VARIANT { get { return new LG_FFF_VARIANTRepository(Database, _logoContext, this); } }

        /// <summary>
        /// Internal, so outside code cannot construct a context directly and must go through
        /// LogoContext.GetFirmContext.
        /// </summary>
        internal FirmContext(IDbHelper dbHelper, LogoContext logoContext, short firmNumber) {
            Check.NotNull(dbHelper, "dbHelper");
            Check.NotNull(logoContext, "logoContext");
            Check.FirmNo(firmNumber, "firmNumber");

            this.Database = dbHelper;
            this._logoContext = logoContext;
            this.FirmNumber = firmNumber;
        }

        /// <summary>
        /// The period number is checked here and again in the PeriodContext constructor, so an
        /// out-of-range value throws before any repository exists. Each call returns a new
        /// PeriodContext.
        /// </summary>
        public PeriodContext GetPeriodContext(short periodNumber) {
            Check.PeriodNo(periodNumber, "periodNumber");
            
            return new PeriodContext(this.Database, this._logoContext, this, periodNumber);
        }
    }
}
