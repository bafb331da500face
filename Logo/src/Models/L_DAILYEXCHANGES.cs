/*
 * Holds one daily rate row: a key, a type, four double rates and two date fields, with JSON names
 * on all but DATE_.
 */
using System;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models {
	public class L_DAILYEXCHANGES {

		/// <summary>
		/// The key property here is LREF, not LOGICALREF as in the other models.
		/// </summary>
		[Key]
		[JsonPropertyName("id")]
		public int LREF { get; set; }
		/// <summary>
		/// DATE_ is an int with no JSON rename, so it serializes as "DATE_" beside the DateTime
		/// EDATE ("tarih"); nothing here links the two.
		/// </summary>
		public int DATE_ { get; set; }

		[JsonPropertyName("tur")]
		public CURTYPE CRTYPE { get; set; }

		[JsonPropertyName("kur1")]
		public double RATES1 { get; set; }

		[JsonPropertyName("kur2")]
		public double RATES2 { get; set; }

		[JsonPropertyName("kur3")]
		public double RATES3 { get; set; }

		[JsonPropertyName("kur4")]
		public double RATES4 { get; set; }

		[JsonPropertyName("tarih")]
		public DateTime EDATE { get; set; }
	}
}
