/*
 * Loads one SERILOTN record by reference from a firm's period and maps it to a SeriLot. An id of
 * zero or less throws, and a missing record returns null.
 */
using System;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Models.ERP;
using KayitModel = Logo.Models;

namespace R_MES.NG.Data.Logo.Repositories
{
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

			// The record is read through the period context of donemNo, so firmaNo and donemNo
			// together must name the period that holds the record.
			var kayit = this.LogoContext
				.GetFirmContext((short)firmaNo)
				.GetPeriodContext((short)donemNo)
				.SERILOTN
				.ReferansIleBul(id);
			
			if (kayit is null)
			{
				return null;
			}

			// SLTYPE tells a lot from a serial number. Any other type throws
			// NotImplementedException instead of returning a record.
			var seriLot = new SeriLot
			{
				Id = kayit.LOGICALREF,

				Tur = kayit.SLTYPE switch
				{
					KayitModel.SERILOTN_SLTYPE.LotNumarasi => SeriLotTuru.Lot,
					KayitModel.SERILOTN_SLTYPE.SeriNumarasi => SeriLotTuru.Seri,
					_ => throw new System.NotImplementedException(),
				},

				Kod = kayit.CODE,
				MalzemeId = kayit.ITEMREF,
			};

			return seriLot;
		}
	}
}
