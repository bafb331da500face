using System.Collections.Generic;
using System.Linq;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.ERP.Filter;
using KayitModel = Logo.Models;

namespace R_MES.NG.Data.Logo.Repositories
{
	/// <summary>
	/// Lists serial/lot movements of one firm period that match optional filters.
	/// </summary>
	public class SeriLotHareketiRepository :
		RepositoryBase,
		ISeriLotHareketiRepository

	{
		public SeriLotHareketiRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		public List<SeriLotHareketi> FiltreIleBul(
			int firmaNo,
			int donemNo,
			SeriLotHareketiOptions options)
		{
			// An empty filter is used when options is null, so every movement of the period is
			// returned.
			var donem = this.LogoContext
				.GetFirmContext((short)firmaNo)
				.GetPeriodContext((short)donemNo);
			var filtre = new global::Logo.Filters.SeriLotHareketiFiltre();
			// Without a code the period is read once; a code is matched through the serial/lot
			// records of that code, one read per record, and a code with no record finds nothing.
			var seriLotIdleri = new List<int?> { null };

			if (options is not null)
			{
				// A null Tur leaves the type unfiltered; a type with no mapping throws
				// NotImplementedException.
				if (options.Tur != null)
				{
					filtre.SeriLotTuru = options.Tur switch
					{
						SeriLotTuru.Lot => KayitModel.SERILOTN_SLTYPE.LotNumarasi,
						SeriLotTuru.Seri => KayitModel.SERILOTN_SLTYPE.SeriNumarasi,
						_ => throw new System.NotImplementedException(),
					};
				}

				if (options.Kod is not null)
				{
					seriLotIdleri = donem.SERILOTN.KodIdIleBul(options.Kod).Select(x => (int?)x.LOGICALREF).ToList();
				}

				// The date bounds are copied as given, nulls included.
				filtre.TarihIlk = options.TarihIlk;
				filtre.TarihSon = options.TarihSon;
			}

			// Only ids are filled; Malzeme and SeriLot stay null and have to be loaded separately
			// by id. A stored SLTYPE other than lot or serial throws while the list is being
			// built, so none of the results are returned.
			var seriLotHareketleri =
				(from seriLotId in seriLotIdleri
				 from x in donem.SLTRANS.Bul(new global::Logo.Filters.SeriLotHareketiFiltre
				 {
					 SeriLotTuru = filtre.SeriLotTuru,
					 SeriLotId = seriLotId,
					 TarihIlk = filtre.TarihIlk,
					 TarihSon = filtre.TarihSon,
				 })
				 select new SeriLotHareketi
				 {
					 AmbarNo = x.INVENNO,
					 BirimId = x.UOMREF,
					 Carpan1 = x.UINFO1,
					 Carpan2 = x.UINFO2,
					 FisId = x.STFICHEREF,
					 FisSatirId = x.STTRANSREF,
					 GirisSeriLotHareketiId = x.INSLTRANSREF,
					 Id = x.LOGICALREF,
					 Malzeme = null,
					 MalzemeId = x.ITEMREF,
					 Miktar = x.AMOUNT,
					 MiktarAnaBirim = x.MAINAMOUNT,
					 MiktarGirisBirim = x.REMAMOUNT,
					 SatirNo = x.LINENR,
					 SeriLotId = x.SLREF,
					 SeriLot = null,
					 SeriLotTuru = x.SLTYPE switch
					 {
						 KayitModel.SERILOTN_SLTYPE.LotNumarasi => SeriLotTuru.Lot,
						 KayitModel.SERILOTN_SLTYPE.SeriNumarasi => SeriLotTuru.Seri,
						 _ => throw new System.NotImplementedException(),
					 },
					 SonKullanmaTarihi = x.EXPDATE,
					 Tarih = x.DATE_,
				 }).
				ToList();

			return seriLotHareketleri;
		}
	}
}
