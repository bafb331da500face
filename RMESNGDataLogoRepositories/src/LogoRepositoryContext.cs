/*
 * Builds a single LogoContext from a connection string and hands that same instance to all seven
 * repositories it exposes, so they all share it. Each repository is created once in the
 * constructor and is only readable afterwards.
 */
using System;
using R_MES.NG.Core.Repositories.ERP;

namespace R_MES.NG.Data.Logo.Repositories
{
	public class LogoRepositoryContext :
		IERPRepositoryContext
	{
		private readonly global::Logo.LogoContext LogoContext;

		public IBirimRepository BirimRepository
		{
			get;
		}

		public IFirmaRepository FirmaRepository
		{
			get;
		}

		public IMalzemeRepository MalzemeRepository
		{
			get;
		}

		public ISeriLotRepository SeriLotRepository
		{
			get;
		}

		public ISeriLotHareketiRepository SeriLotHareketiRepository
		{
			get;
		}

		public IStokFisiRepository StokFisiRepository
		{
			get;
		}
		
		public IStokFisiSatiriRepository StokFisiSatiriRepository
		{
			get;
		}

		public LogoRepositoryContext(
			string connectionString)
		{
			// Only null is rejected here; any other string is passed to LogoContext as given.
			if (connectionString is null)
			{
				throw new System.ArgumentNullException(nameof(connectionString));
			}

			// The context has to be assigned before the repositories are built, because
			// RepositoryBase throws ArgumentNullException when it is given a null context.
			this.LogoContext = new global::Logo.LogoContext(connectionString);

			this.BirimRepository = new BirimRepository(this.LogoContext);
			this.FirmaRepository = new FirmaRepository(this.LogoContext);
			this.MalzemeRepository = new MalzemeRepository(this.LogoContext);
			this.SeriLotRepository = new SeriLotRepository(this.LogoContext);
			this.SeriLotHareketiRepository = new SeriLotHareketiRepository(this.LogoContext);
			this.StokFisiRepository = new StokFisiRepository(this.LogoContext);
			this.StokFisiSatiriRepository = new StokFisiSatiriRepository(this.LogoContext);
		}
	}
}
