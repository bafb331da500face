/*
 * Maps CAPIFIRM firm records into Firma models, together with their periods as Donem models. It
 * can return the whole list or a single firm found by reference. Both paths build Donem the same
 * way, so a change to one mapping has to be repeated in the other.
 */
using System.Collections.Generic;
using System.Linq;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Data.Logo.Repositories
{
	public class FirmaRepository :
		RepositoryBase,
		IFirmaRepository
	{
		public FirmaRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		public List<Firma> Listele()
		{
			var firmalar =
				(from firma in this.LogoContext.CAPIFIRM.Listele()
						select new Firma()
						{
							Id = firma.LOGICALREF,
							Numara = firma.NR,
							Ad = firma.NAME,
							Baslik = firma.TITLE,
							Donemler =
								(from donem in firma.Donemler
								 select new Donem()
								 {
									 // Aktif is true only when ACTIVE is 0, so a period stored
									 // with ACTIVE 1 maps to Aktif false.
									 Id = donem.LOGICALREF,
									 Numara = donem.NR,
									 FirmaNumarasi = donem.FIRMNR,
									 BaslangicTarihi = donem.BEGDATE,
									 BitisTarihi = donem.ENDDATE,
									 Aktif = donem.ACTIVE == 0,
								}).ToList(),
						}).ToList();

			return firmalar;
		}

		public Firma IdIleBul(int id)
		{
			if (id <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(id));
			}

			var kayit = this.LogoContext.CAPIFIRM.ReferansIleBul(id);

			if (kayit is null)
			{
				return null;
			}

			// When the record's Donemler is null, the ?. leaves Donemler null rather than giving
			// an empty list.
			var firma = new Firma()
			{
				Id = kayit.LOGICALREF,
				Numara = kayit.NR,
				Ad = kayit.NAME,
				Baslik = kayit.TITLE,
				Donemler = kayit.Donemler?
					.Select(
						donem => new Donem()
						{
							Id = donem.LOGICALREF,
							Numara = donem.NR,
							FirmaNumarasi = donem.FIRMNR,
							BaslangicTarihi = donem.BEGDATE,
							BitisTarihi = donem.ENDDATE,
							Aktif = donem.ACTIVE == 0,
						}).ToList(),
			};

			return firma;
		}
	}
}
