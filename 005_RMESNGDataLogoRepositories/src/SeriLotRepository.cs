using System;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;
using KayitModel = Logo.Models;

namespace R_MES.NG.Data.Logo.Repositories
{
	/// <summary>
	/// Reads one serial/lot record of a firm period.
	/// </summary>
	public class SeriLotRepository :
		RepositoryBase,
		ISeriLotRepository

	{
		public SeriLotRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		public SeriLot IdIleBul(
			int firmaNo,
			int donemNo,
			int id)
		{
			if (id <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(id));
			}

			var kayit = this.LogoContext
				.GetFirmContext(firmaNo)
				.GetPeriodContext(donemNo)
				.SERILOTN
				.ReferansIleBul(id);
			
			if (kayit is null)
			{
				return null;
			}

			// A production type (URETIM) is reported as Cikis, the same as exit. Any other
			// unmapped type throws NotImplementedException instead of returning a record.
			var prepSeriLot = new SeriLot
			{
				Id = kayit.LOGICALREF,

				Tur = kayit.SLTYPE switch
				{
					KayitModel.SERILOTN_SLTYPE.GIRIS => SeriLotTuru.Giris,
					KayitModel.SERILOTN_SLTYPE.CIKIS => SeriLotTuru.Cikis,
					KayitModel.SERILOTN_SLTYPE.URETIM => SeriLotTuru.Cikis,
					_ => throw new System.NotImplementedException(),
				},

				Kod = kayit.CODE,
				MalzemeId = kayit.ITEMREF,
			};

			return prepSeriLot;
		}
	}
}
