/*
 * Holds one currency-list row as data only; no property has a JSON rename, so serialization keeps
 * the C# names.
 */
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models {
	public class L_CURRENCYLIST {
		[Key]
		public int LOGICALREF { get; set; }
		public short FIRMNR { get; set; }
		/// <summary>
		/// CURTYPE is both the property name and the name of its type; C# resolves the type in the
		/// declaration, so both can coexist.
		/// </summary>
		public CURTYPE CURTYPE { get; set; }
		[MaxLength(6)]
		public string CURCODE { get; set; }
		[MaxLength(31)]
		public string CURNAME { get; set; }
		public short COEF { get; set; }
		public short SUBDIGITS { get; set; }
		[MaxLength(11)]
		public string SUBNAME { get; set; }
		public short DIVFLAG { get; set; }
		public short EMUCURR { get; set; }
		/// <summary>
		/// EURORATE is a double, so decimal rates are held as binary floating-point approximations.
		/// </summary>
		public double EURORATE { get; set; }
		public short SUBLIMIT { get; set; }
		[MaxLength(6)]
		public string CURSYMBOL { get; set; }
		public short ROUNDMTD { get; set; }
		public short TRIEXCH { get; set; }
		public short CURINUSE { get; set; }
		[MaxLength(51)]
		public string GLOBALID { get; set; }
	}
}
