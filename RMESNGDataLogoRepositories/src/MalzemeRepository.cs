/*
 * Reads ITEMS records of a firm in two ways: it maps one record found by id to a Malzeme, or it
 * returns the stock amount of an item for a period and a warehouse number.
 */
using Logo.Core;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Data.Logo.Repositories
{
	public class MalzemeRepository :
		RepositoryBase,
		IMalzemeRepository

	{
		public MalzemeRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		public Malzeme IdIleBul(
			int firmaNo,
			int id)
		{
			if (id <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(id));
			}

			var kayit = this.LogoContext
				.GetFirmContext((short)firmaNo)
				.ITEMS
				.IdIleBul(id);

			if (kayit is null)
			{
				return null;
			}

			// NAME3 and NAME4 fill Aciklama2 and Aciklama3.
			var malzeme = new Malzeme()
			{
				Id = kayit.LOGICALREF,
				Kod = kayit.CODE,
				Aciklama = kayit.NAME,
				Aciklama2 = kayit.NAME3,
				Aciklama3 = kayit.NAME4,
			};

			return malzeme;
		}

		public double StokMiktariniAl(
			int firmaNo,
			int donemNo,
			int id,
			short ambarNo)
		{
			// Firm and period numbers are range-checked here before any lookup. For example,
			// firmaNo 0, or a value above Constants.MAX_FIRM_NUMBER, throws, while ambarNo is
			// passed on unchecked.
			if (firmaNo <= 0 || firmaNo > Constants.MAX_FIRM_NUMBER)
			{
				throw new System.ArgumentOutOfRangeException(nameof(firmaNo));
			}

			if (donemNo <= 0 || donemNo > Constants.MAX_PERIOD_NUMBER)
			{
				throw new System.ArgumentOutOfRangeException(nameof(donemNo));
			}

			if (id <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(id));
			}

			return this.LogoContext
				.GetFirmContext((short)firmaNo)
				.ITEMS
				.StokMiktariniAl((short)donemNo, id, ambarNo);
		}
	}
}
