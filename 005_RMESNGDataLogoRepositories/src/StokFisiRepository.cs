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
				.GetFirmContext(firmaNo)
				.GetPeriodContext(donemNo)
				.STFICHE
				.ReferansIleBul(id);

			if (kayit is null)
			{
				return null;
			}
			
			// Several ERP codes share one type: SARFFISI and DEPOGIRISFISI both give AraDepoGiris,
			// and FIRECIKISI and SARFIRSALIYESI both give SonDepoCikis. Codes not listed become
			// Diger rather than throwing.
			var prepStokFisi = new StokFisi
			{
				Id = kayit.LOGICALREF,
				Tur = kayit.TRCODE switch
				{
					KayitModel.STFICHE_TRCODE.MALKABUL => StokFisiTuru.MalKabul,
					KayitModel.STFICHE_TRCODE.DEPOCIKISFISI => StokFisiTuru.AraDepoCikis,
					KayitModel.STFICHE_TRCODE.SARFFISI => StokFisiTuru.AraDepoGiris,
					KayitModel.STFICHE_TRCODE.FIRECIKISI => StokFisiTuru.SonDepoCikis,
					KayitModel.STFICHE_TRCODE.DEPOGIRISFISI => StokFisiTuru.AraDepoGiris,
					KayitModel.STFICHE_TRCODE.SARFIRSALIYESI => StokFisiTuru.SonDepoCikis,
					KayitModel.STFICHE_TRCODE.IADEGIRISI => StokFisiTuru.SonDepoGiris,
					KayitModel.STFICHE_TRCODE.DEPOTRANSFERIGIRIS => StokFisiTuru.DepoTransferiGiris,
					KayitModel.STFICHE_TRCODE.DEPOTRANSFERICIKIS => StokFisiTuru.DepoTransferiCikis,
					KayitModel.STFICHE_TRCODE.AMBARFISI => StokFisiTuru.MalFazlasi,
					KayitModel.STFICHE_TRCODE.IRSALIYE => StokFisiTuru.IrsaliyeGiris,
					KayitModel.STFICHE_TRCODE.BASITSFFISYEKILIR => StokFisiTuru.BasitSarfCikis,
					KayitModel.STFICHE_TRCODE.BASITSARFFISI => StokFisiTuru.BasitSarfGiris,
					_ => StokFisiTuru.Diger,
				},

				FisNo = kayit.FICHENO,
				BelgeNo = kayit.DOCODE,
				Tarih = kayit.DATE_.Date.Add(kayit.FTIME.ToLogoTime()),
			};

			return prepStokFisi;
		}
	}
}
