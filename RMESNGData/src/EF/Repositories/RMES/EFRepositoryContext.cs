/*
 * Gives callers one unit of work over RMESDbContext, exposing an OperatorHareketiRepository that
 * shares that context and tracking at most one open database transaction. BeginTransaction must
 * come before Accept or Rollback; both end the transaction and clear it, so a new one can then be
 * started. Because the repository calls SaveChanges on the same context, its writes join whatever
 * transaction is open. Dispose releases any open transaction, discarding uncommitted work, and
 * then disposes the context.
 */
using System;

using Microsoft.EntityFrameworkCore.Storage;

using R_MES.NG.Core.Repositories;
using R_MES.NG.Core.Repositories.RMES;

namespace R_MES.NG.Data.EF.Repositories.RMES
{
    public class EFRepositoryContext : IRMESRepositoryContext, IDisposable
    {
        private readonly RMESDbContext _context;
        /// <summary>
        /// Null whenever no transaction is open; HasTransaction and every guard below rely on this.
        /// </summary>
        private IDbContextTransaction _transaction;

        public IBolumRepository BolumRepository => throw new NotImplementedException();
        public IIstasyonRepository IstasyonRepository => throw new NotImplementedException();
        public IKullaniciRepository KullaniciRepository => throw new NotImplementedException();
        public IOperasyonRepository OperasyonRepository => throw new NotImplementedException();
        public IOperatorRepository OperatorRepository => throw new NotImplementedException();
        public IOperatorHareketiRepository OperatorHareketiRepository { get; }
        public ISeriLotRepository SeriLotRepository => throw new NotImplementedException();
        public IUretimRepository UretimRepository => throw new NotImplementedException();
        public IUretimDetayRepository UretimDetayRepository => throw new NotImplementedException();
        public IUretimMamulRepository UretimMamulRepository => throw new NotImplementedException();
        public IUretimOperasyonRepository UretimOperasyonRepository => throw new NotImplementedException();

        public EFRepositoryContext(RMESDbContext dbContext)
        {
            if (dbContext == null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            // The repository is built over this same context instance, which is what lets its
            // SaveChanges calls run inside a transaction opened here.
            _context = dbContext;

            // Repository
            this.OperatorHareketiRepository = new OperatorHareketiRepository(_context);
        }

        public void BeginTransaction()
        {
            // Only one transaction at a time is allowed; a second BeginTransaction without an
            // Accept or Rollback in between throws.
            if (_transaction != null)
            {
                throw new InvalidOperationException("Zaten açık bir 'Transaction' var");
            }

            _transaction = _context.Database.BeginTransaction();
        }

        public bool HasTransaction()
        {
            return _transaction != null;
        }

        public void Accept()
        {
            if (_transaction == null)
            {
                throw new InvalidOperationException("Açık bir 'Transaction' bulunamadı");
            }

            try
            {
                _transaction.Commit();
            }
            finally
            {
                // Disposal and reset run even if Commit throws, so after a failed commit the
                // object is back in the no-transaction state and a new transaction can be begun.
                _transaction.Dispose();
                _transaction = null;
            }
        }

        public void Rollback()
        {
            if (_transaction == null)
            {
                throw new InvalidOperationException("Açık bir 'Transaction' bulunamadı");
            }

            try
            {
                _transaction.Rollback();
            }
            finally
            {
                _transaction.Dispose();
                _transaction = null;
            }
        }

        public void Dispose()
        {
            if (_transaction != null)
            {
                _transaction.Dispose();
                _transaction = null;
            }

            // The injected context is disposed here, so other holders of it cannot use it after
            // this object is disposed.
            _context.Dispose();
        }
    }
}
