/*
 * Maps a row keyed by LOGICALREF with three short numbers and a name of up to 51 characters, each
 * given a JSON name; it holds data only.
 */
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models {
	public class L_CAPIWHOUSE {

		[Key]
		[JsonPropertyName("id")]
		public int LOGICALREF { get; set; }

		[JsonPropertyName("firmaNo")]
		public short FIRMNR { get; set; }

		[JsonPropertyName("isyeriNo")]
		public short DIVISNR { get; set; }

		[JsonPropertyName("ambarNo")]
		public short NR { get; set; }

		[MaxLength(51)]
		[JsonPropertyName("ambarAdi")]
		public string NAME { get; set; }

	}
}
