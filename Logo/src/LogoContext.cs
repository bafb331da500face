/*
 * Root of the data-access tree: it holds one IDbHelper, exposes repositories not bound to a firm,
 * and creates FirmContext objects sharing that helper. Disposing it disposes the helper, which
 * ends use of every firm and period context made from it.
 */
using System;
using Logo.Core.Data;
using Logo.Repositories;

namespace Logo {
    public class LogoContext : IDisposable {
        public readonly IDbHelper Database;
        #region LogoContext
        /// <summary>
        /// As in the other contexts, each property read builds a new repository instance.
        /// </summary>
        public L_CAPIDIVRepository CAPIDIV { get { return new L_CAPIDIVRepository(Database, this); } }

        public L_CAPIFIRMRepository CAPIFIRM { get { return new L_CAPIFIRMRepository(Database, this); } }

        public L_CAPIPERIODRepository CAPIPERIOD { get { return new L_CAPIPERIODRepository(Database, this); } }

        public L_CAPIUSERRepository CAPIUSER { get { return new L_CAPIUSERRepository(Database, this); } }

        public L_CAPIWHOUSERepository CAPIWHOUSE { get { return new L_CAPIWHOUSERepository(Database, this); } }

        public L_DAILYEXCHANGESRepository DAILYEXCHANGES { get { return new L_DAILYEXCHANGESRepository(Database, this); } }
        public L_DRIVERSRepository DRIVERS { get { return new L_DRIVERSRepository(Database, this); } }

        public L_LDOCNUMRepository LDOCNUM { get { return new L_LDOCNUMRepository(Database, this); } }

        public L_SHPAGENTRepository SHPAGENT { get { return new L_SHPAGENTRepository(Database, this); } }

        public LG_SLSMANRepository SLSMAN { get { return new LG_SLSMANRepository(Database, this); } }

        #endregion

        /// <summary>
        /// Passes straight through to the helper, so a change applies to every firm and period
        /// context sharing it.
        /// </summary>
        public int CommandTimeout {
            get {
                return Database.CommandTimeout;
            }
            set {
                Database.CommandTimeout = value;
            }
        }

        public LogoContext(string connectionString)
            : this(new DbHelper(connectionString)) {
        }

        /// <summary>
        /// The helper becomes owned by this context: Dispose disposes it, even when the caller
        /// supplied it.
        /// </summary>
        public LogoContext(IDbHelper dbHelper) {
            Check.NotNull(dbHelper, "dbHelper");
            this.Database = dbHelper;
        }

        public FirmContext GetFirmContext(short firmNumber) {
            Check.FirmNo(firmNumber, "firmNumber");
            
            return new FirmContext(this.Database, this,  firmNumber);
        }
        
        /// <summary>
        /// Zero-pads to at least three characters: 1 gives "001" and 12 gives "012", while longer
        /// numbers stay as they are. No range check is made here.
        /// </summary>
        public string SqlFirmNo(short firmNo) {
            return firmNo.ToString().PadLeft(3, '0');
        }
        
        /// <summary>
        /// Pads the same way to two characters: 3 gives "03", and 10 stays "10".
        /// </summary>
        public string SqlPeriodNo(short periodNo) {
            return periodNo.ToString().PadLeft(2, '0');
        }
    
        /// <summary>
        /// The += adds the action alongside any already attached, so calling this twice sends each
        /// log message to both actions.
        /// </summary>
        public void UseLogAction(Action<string> action) {
            this.Database.Log += action;
        }

        public virtual void Dispose() {
            this.Database.Dispose();
        }
    }
}
