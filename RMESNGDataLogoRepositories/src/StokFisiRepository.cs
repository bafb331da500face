/*
 * Looks up one stock slip header by id in a firm's period and turns the record into a StokFisi.
 * The type comes from the slip's transaction code, and the timestamp is built from the record's
 * date and its separate time field. An id of zero or below throws, and a missing record returns
 * null.
 */
using Logo.Core.Extensions;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;
using KayitModel = Logo.Models;

namespace R_MES.NG.Data.Logo.Repositories
{
	/// <summary>
	/// Reads a stock slip header and maps the ERP transaction code to StokFisiTuru.
	/// </summary>
	public class StokFisiRepository :
		RepositoryBase,
		IStokFisiRepository

	{
		public StokFisiRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		/// <summary>
		/// Firm and period numbers are cast to short with no range check, unlike StokMiktariniAl,
		/// which bounds them first.
		/// </summary>
		public StokFisi IdIleBul(
			int firmaNo,
			int donemNo,
			int id)
		{
			if (id <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(id));
			}

			var kayit = this.LogoContext
				.GetFirmContext((short)firmaNo)
				.GetPeriodContext((short)donemNo)
				.STFICHE
				.IdIleBul(id);

			if (kayit is null)
			{
				return null;
			}
			
			// Each ERP slip code maps to the type of the same name. Codes not listed become Diger
			// rather than throwing.
			var stokFisi = new StokFisi
			{
				Id = kayit.LOGICALREF,
				Tur = kayit.TRCODE switch
				{
					KayitModel.STFICHE_TRCODE.SatinalmaIrsaliyesi => StokFisiTuru.SatinalmaIrsaliyesi,
					KayitModel.STFICHE_TRCODE.SatisIadeIrsaliyesi => StokFisiTuru.SatisIadeIrsaliyesi,
					KayitModel.STFICHE_TRCODE.SatinalmaIadeIrsaliyesi => StokFisiTuru.SatinalmaIadeIrsaliyesi,
					KayitModel.STFICHE_TRCODE.SatisIrsaliyesi => StokFisiTuru.SatisIrsaliyesi,
					KayitModel.STFICHE_TRCODE.FireFisi => StokFisiTuru.FireFisi,
					KayitModel.STFICHE_TRCODE.SarfFisi => StokFisiTuru.SarfFisi,
					KayitModel.STFICHE_TRCODE.UretimdenGirisFisi => StokFisiTuru.UretimdenGirisFisi,
					KayitModel.STFICHE_TRCODE.DevirFisi => StokFisiTuru.DevirFisi,
					KayitModel.STFICHE_TRCODE.AmbarFisi => StokFisiTuru.AmbarFisi,
					KayitModel.STFICHE_TRCODE.SayimFazlasiFisi => StokFisiTuru.SayimFazlasiFisi,
					KayitModel.STFICHE_TRCODE.SayimEksigiFisi => StokFisiTuru.SayimEksigiFisi,
					_ => StokFisiTuru.Diger,
				},

				FisNo = kayit.FICHENO,
				BelgeNo = kayit.DOCODE,
				Tarih = kayit.DATE_.Date.Add(kayit.FTIME.ToLogoTime()),
			};

			// Tarih takes the calendar day of DATE_, drops its own time part, and adds FTIME as
			// converted by ToLogoTime.
			return stokFisi;
		}
	}
}
