/*
 * Builds every repository the RMES context interface asks for, backing ten of them with ADO.NET
 * over one DbHelper and OperatorHareketiRepository with EF Core over RMESDbContext. The
 * repositories are created once in the constructor and reused for the lifetime of this object. All
 * ADO repositories share the same DbHelper instance, and the EF repository shares the injected
 * context.
 */
using System;

using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Data.ADO;
using R_MES.NG.Data.ADO.Repositories.RMES;
using R_MES.NG.Data.EF;
using R_MES.NG.Data.EF.Repositories.RMES;

namespace R_MES.NG.Data.Repositories.RMES
{
    public class RMESRepositoryContext : IRMESRepositoryContext
    {
        private readonly DbHelper _dbHelper;
        private readonly RMESDbContext _dbContext;

        public IBolumRepository BolumRepository { get; }
        public IIstasyonRepository IstasyonRepository { get; }
        public IKullaniciRepository KullaniciRepository { get; }
        public IOperasyonRepository OperasyonRepository { get; }
        public IOperatorRepository OperatorRepository { get; }
        public IOperatorHareketiRepository OperatorHareketiRepository { get; }
        public ISeriLotRepository SeriLotRepository { get; }
        public IUretimRepository UretimRepository { get; }
        public IUretimDetayRepository UretimDetayRepository { get; }
        public IUretimMamulRepository UretimMamulRepository { get; }
        public IUretimOperasyonRepository UretimOperasyonRepository { get; }

        public RMESRepositoryContext(DbHelper dbHelper, RMESDbContext dbContext)
        {
            // Both dependencies are checked before any repository is built, so a null argument
            // fails construction without leaving a partly built set of repositories.
            if (dbHelper == null)
            {
                throw new ArgumentNullException(nameof(dbHelper));
            }

            if (dbContext == null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            _dbHelper = dbHelper;
            // The EF OperatorHareketiRepository created below is named with its full EF namespace,
            // choosing that implementation explicitly even though the ADO repositories namespace
            // is imported as well.
            _dbContext = dbContext;

            // Repository Nesnelerini Olustur


            // ADO.NET
            this.BolumRepository = new BolumRepository(_dbHelper);
            // Each ADO repository receives the same DbHelper instance rather than its own copy, so
            // they share whatever state it holds.
            this.IstasyonRepository = new IstasyonRepository(_dbHelper);
            this.KullaniciRepository = new KullaniciRepository(_dbHelper);
            this.OperasyonRepository = new OperasyonRepository(_dbHelper);
            this.OperatorRepository = new OperatorRepository(_dbHelper);
            this.SeriLotRepository = new SeriLotRepository(_dbHelper);
            this.UretimRepository = new UretimRepository(_dbHelper);
            this.UretimDetayRepository = new UretimDetayRepository(_dbHelper);
            this.UretimMamulRepository = new UretimMamulRepository(_dbHelper);
            this.UretimOperasyonRepository = new UretimOperasyonRepository(_dbHelper);


            // EF
            this.OperatorHareketiRepository = new EF.Repositories.RMES.OperatorHareketiRepository(_dbContext);
		}

		#region IRMESRepositoryContext Members

		public void BeginTransaction()
        {
            throw new NotImplementedException();
        }

        public bool HasTransaction()
        {
            throw new NotImplementedException();
        }

        public void Accept()
        {
            throw new NotImplementedException();
        }

        public void Rollback()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
