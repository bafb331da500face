/*
 * Maps one period row, with its number, firm number, start and end dates and an active flag, and
 * turns it into a Donem view or a short text label.
 */
using Logo.Views;
using System;
using System.ComponentModel.DataAnnotations;

using System.Text.Json.Serialization;

namespace Logo.Models {
	public class L_CAPIPERIOD {

		[Key]
		[JsonPropertyName("id")]
		public int LOGICALREF { get; set; }

		[JsonPropertyName("donemNo")]
		public short NR { get; set; }

		[JsonPropertyName("firmaNo")]
		public short FIRMNR { get; set; }

		[JsonPropertyName("baslangicTarihi")]
		public DateTime BEGDATE { get; set; }

		[JsonPropertyName("bitisTarihi")]
		public DateTime ENDDATE { get; set; }

		[JsonPropertyName("aktifDonem")]
		public short ACTIVE { get; set; }


		/// <summary>
		/// Aktif becomes true only when ACTIVE is 0; any other value, such as 1, gives false.
		/// </summary>
		public Donem ToView() {
			return new Donem {
				Id = LOGICALREF,
				Numara = NR,
				FirmaNumarasi = FIRMNR,
				BaslangicTarihi = BEGDATE,
				BitisTarihi = ENDDATE,
				Aktif = (ACTIVE == 0)
			};
		}

		public override string ToString() {
			// The dd.MM.yyyy pattern gives a zero-padded day and month and a four-digit year, so
			// NR 2 prints as "2: start - end" in that form.
			string baslangicTarihi = BEGDATE.ToString("dd.MM.yyyy");
			string bitisTarihi = ENDDATE.ToString("dd.MM.yyyy");
			return string.Format("{0}: {1} - {2}", NR, baslangicTarihi, bitisTarihi);
		}
	}

}
