/*
 * Lists the STLINE rows of one stock slip in a firm's period and maps each row to a
 * StokFisiSatiri. A fisId of zero or less throws before any lookup.
 */
using System.Collections.Generic;
using System.Linq;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Data.Logo.Repositories
{
	public class StokFisiSatiriRepository :
		RepositoryBase,
		IStokFisiSatiriRepository

	{
		public StokFisiSatiriRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		public List<StokFisiSatiri> FisIdIleBul(
			int firmaNo,
			int donemNo,
			int fisId)
		{
			if (fisId <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(fisId));
			}

			var stokFisiSatirlar =
				(from x in this.LogoContext
							.GetFirmContext((short)firmaNo)
							.GetPeriodContext((short)donemNo)
							.STLINE
							.StokFisiReferansiIleBul(fisId)
				 select new StokFisiSatiri
				 {
					 // Only four fields are mapped. Ambar is SOURCEINDEX turned into text, so an
					 // index of 3 becomes "3".
					 Id = x.LOGICALREF,
					 StokFisiId = x.STFICHEREF,
					 Miktar = x.AMOUNT,
					 Ambar = x.SOURCEINDEX.ToString(),
				 }).
				ToList();

			return stokFisiSatirlar;
		}
	}
}
