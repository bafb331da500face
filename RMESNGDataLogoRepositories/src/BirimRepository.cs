/*
 * Looks up one UNITSETL record of a firm by id and maps it to a Birim. An id of zero or less
 * throws before any lookup, and an id with no record yields null.
 */
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Data.Logo.Repositories
{
	public class BirimRepository :
		RepositoryBase,
		IBirimRepository

	{
		public BirimRepository(
			global::Logo.LogoContext logoContext) :
			base(logoContext)
		{
		}

		public Birim IdIleBul(
			int firmaNo,
			int id)
		{
			if (id <= 0)
			{
				throw new System.ArgumentOutOfRangeException(nameof(id));
			}

			var kayit = this.LogoContext
				.GetFirmContext((short)firmaNo)
				.UNITSETL
				.IdIleBul(id);

			if (kayit is null)
			{
				return null;
			}

			// CONVFACT1 and CONVFACT2 are copied unchanged into Carpan1 and Carpan2.
			var birim = new Birim()
			{
				Id = kayit.LOGICALREF,
				AnaBirimId = kayit.UNITSETREF,
				Kod = kayit.CODE,
				Aciklama = kayit.NAME,
				Carpan1 = kayit.CONVFACT1,
				Carpan2 = kayit.CONVFACT2
			};

			return birim;
		}
	}
}
