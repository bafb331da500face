/*
 * Describes one firm row as an entity: each column is an auto-property whose attributes set the
 * key, the string length limits and, for a few fields, the JSON name used by System.Text.Json. A
 * list of period records is attached but excluded from database mapping, so it starts empty from
 * the constructor and this class never fills it. ToView turns the firm into a Firma view by
 * copying four fields and converting each attached period through L_CAPIPERIOD.ToView. ToString
 * gives a short label made of the number and the name.
 */
using Logo.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;

namespace Logo.Models {
	/// <summary>
	/// Every column is a public auto-property with a setter, so nothing here enforces the MaxLength
	/// limits when a value is assigned; they apply only where annotation-based validation or
	/// mapping reads them.
	/// </summary>
	public class L_CAPIFIRM {

		/// <summary>
		/// [Key] marks LOGICALREF as the primary key for annotation-aware mappers such as Entity
		/// Framework; the JSON name "id" replaces the C# name only when System.Text.Json reads or
		/// writes the object.
		/// </summary>
		[Key]
		[JsonPropertyName("id")]
		public int LOGICALREF { get; set; }

		/// <summary>
		/// NR is serialized as "firmaNo", copied to Firma.Numara by ToView and printed first by
		/// ToString.
		/// </summary>
		[JsonPropertyName("firmaNo")]
		public short NR { get; set; }

		/// <summary>
		/// NAME is serialized as "unvan", goes to Firma.Ad in ToView and forms the second half of
		/// the ToString label; MaxLength(61) caps it for validation and column sizing.
		/// </summary>
		[MaxLength(61)]
		[JsonPropertyName("unvan")]
		public string NAME { get; set; }

		/// <summary>
		/// TITLE reaches the view as Firma.Baslik; it is one of only four columns that ToView
		/// copies.
		/// </summary>
		[MaxLength(51)]
		[JsonPropertyName("aciklama")]
		public string TITLE { get; set; }

		/// <summary>
		/// From here on, properties without JsonPropertyName are serialized by System.Text.Json
		/// under their own C# names, such as "STREET", unless the serializer is given a naming
		/// policy.
		/// </summary>
		[MaxLength(21)]
		public string STREET { get; set; }

		[MaxLength(21)]
		public string ROAD { get; set; }

		[MaxLength(21)]
		public string DOORNR { get; set; }

		[MaxLength(21)]
		public string DISTRICT { get; set; }

		[MaxLength(21)]
		public string CITY { get; set; }

		[MaxLength(21)]
		public string COUNTRY { get; set; }

		[MaxLength(11)]
		public string ZIPCODE { get; set; }

		[MaxLength(16)]
		public string PHONE1 { get; set; }

		[MaxLength(16)]
		public string PHONE2 { get; set; }

		[MaxLength(16)]
		public string FAX { get; set; }

		[MaxLength(51)]
		public string TAXOFF { get; set; }

		[MaxLength(21)]
		public string TAXNR { get; set; }

		[MaxLength(51)]
		public string SECURNR { get; set; }

		[MaxLength(81)]
		public string DIRECT { get; set; }

		[MaxLength(31)]
		public string CPANAME { get; set; }

		[MaxLength(21)]
		public string CPASTREET { get; set; }

		[MaxLength(21)]
		public string CPAROAD { get; set; }

		[MaxLength(21)]
		public string CPADOORNR { get; set; }

		[MaxLength(21)]
		public string CPADISTRICT { get; set; }

		[MaxLength(21)]
		public string CPACITY { get; set; }

		[MaxLength(16)]
		public string CPAPHONE { get; set; }

		[MaxLength(51)]
		public string CPATAXOFF { get; set; }

		[MaxLength(21)]
		public string CPATAXNR { get; set; }

		[MaxLength(21)]
		public string CPACHAMBNR { get; set; }

		/// <summary>
		/// BEGMON and BEGDAY are kept as two separate shorts; this class never combines them into a
		/// date.
		/// </summary>
		public short BEGMON { get; set; }

		public short BEGDAY { get; set; }

		public int USEREXT { get; set; }

		public short PERNR { get; set; }

		public short COUNTOFLEG { get; set; }

		[MaxLength(31)]
		public string CTABLE { get; set; }

		/// <summary>
		/// The seven WORKDAYFLGS fields are stored as raw shorts, and nothing here interprets their
		/// values, so any reader does its own decoding.
		/// </summary>
		public short WORKDAYFLGS1 { get; set; }

		public short WORKDAYFLGS2 { get; set; }

		public short WORKDAYFLGS3 { get; set; }

		public short WORKDAYFLGS4 { get; set; }

		public short WORKDAYFLGS5 { get; set; }

		public short WORKDAYFLGS6 { get; set; }

		public short WORKDAYFLGS7 { get; set; }

		public short LOCALCTYP { get; set; }

		public short FIRMREPCURR { get; set; }

		public short SEPEXCHTABLE { get; set; }

		public short VATROUNDMTD { get; set; }

		[MaxLength(21)]
		public string FIRMEUVATNUMBER { get; set; }

		/// <summary>
		/// MAJVERSNR, MINVERSNR and RELVERSNR are three independent shorts; this class never
		/// compares or formats them together.
		/// </summary>
		public short MAJVERSNR { get; set; }

		public short MINVERSNR { get; set; }

		public short RELVERSNR { get; set; }

		public short SITEID { get; set; }

		public int ORGCHART { get; set; }

		public short LOCALCALDR { get; set; }

		public short FIRMLANG { get; set; }

		[MaxLength(25)]
		public string TAXOFFCODE { get; set; }

		[MaxLength(5)]
		public string CNTRYCODE { get; set; }

		public short LONGPERIODS { get; set; }

		[MaxLength(25)]
		public string LOGOID { get; set; }

		[MaxLength(31)]
		public string EMAILADDR { get; set; }

		[MaxLength(41)]
		public string WEBADDR { get; set; }

		/// <summary>
		/// MODDATE is a non-nullable DateTime, so a new instance holds DateTime.MinValue until it
		/// is set; the time of day sits separately in MODTIME as an int, and this class never
		/// merges the two.
		/// </summary>
		public DateTime MODDATE { get; set; }

		public int MODTIME { get; set; }

		[MaxLength(21)]
		public string TRADEREGISNO { get; set; }

		[MaxLength(21)]
		public string EMPLOYERNAME { get; set; }

		[MaxLength(21)]
		public string EMPLOYERSURNAME { get; set; }

		[MaxLength(21)]
		public string EMPLOYERIDTCNO { get; set; }

		[MaxLength(51)]
		public string EMPLOYEREMAIL { get; set; }

		public short FIRMYTLSTATUS { get; set; }

		public short YTLSOURCEFIRM { get; set; }

		[MaxLength(4)]
		public string ZUSATZNO { get; set; }

		[MaxLength(13)]
		public string TAXOFFSTATECD { get; set; }

		[MaxLength(41)]
		public string TAXOFFSTATENM { get; set; }

		[MaxLength(13)]
		public string STATECODE { get; set; }

		[MaxLength(41)]
		public string STATENAME { get; set; }

		[MaxLength(51)]
		public string CPAOCCUPATION { get; set; }

		[MaxLength(17)]
		public string CPAEXTENSION { get; set; }

		[MaxLength(51)]
		public string CPAEMAIL { get; set; }

		[MaxLength(31)]
		public string CPASURNAME { get; set; }

		[MaxLength(21)]
		public string CPAIDTCNO { get; set; }

		[MaxLength(17)]
		public string ACCOFFICECODE { get; set; }

		/// <summary>
		/// Switch-like fields such as ADVANCEDPRODUCT, PASSIVE or USEEBOOK are plain shorts rather
		/// than bool, so code reading them must compare the numeric values itself.
		/// </summary>
		public short ADVANCEDPRODUCT { get; set; }

		[MaxLength(11)]
		public string BAGKURNR { get; set; }

		[MaxLength(31)]
		public string USERNAME { get; set; }

		[MaxLength(81)]
		public string DBNAME { get; set; }

		[MaxLength(31)]
		public string PASSWORD { get; set; }

		public short ACTAREA { get; set; }

		public short SECTOR { get; set; }

		[MaxLength(51)]
		public string SRCCRITERIA { get; set; }

		public int CONSCODEREF { get; set; }

		[MaxLength(81)]
		public string TCELLAPPID { get; set; }

		[MaxLength(32)]
		public string TCELLAPPPW { get; set; }

		public short DNCNSTLEN { get; set; }

		public short USESERVERDATE { get; set; }

		public short USECHANGELOG { get; set; }

		[MaxLength(31)]
		public string MOBUSERNAME { get; set; }

		[MaxLength(31)]
		public string MOBPASSWORD { get; set; }

		[MaxLength(31)]
		public string MOBFIRMALIAS { get; set; }

		public short ACCEPTEINV { get; set; }

		[MaxLength(41)]
		public string EINVOICEID { get; set; }

		[MaxLength(41)]
		public string PROFILEID { get; set; }

		public short USECOMMONPARAM { get; set; }

		public short PASSIVE { get; set; }

		[MaxLength(25)]
		public string PAROLE { get; set; }

		[MaxLength(25)]
		public string USERCODE { get; set; }

		[MaxLength(51)]
		public string CONTRACTTYPE { get; set; }

		[MaxLength(51)]
		public string CONTRACTDESC { get; set; }

		public short USEEBOOK { get; set; }

		[MaxLength(51)]
		public string HASHVERS { get; set; }

		[MaxLength(51)]
		public string CONTRACTNUMBER { get; set; }

		/// <summary>
		/// CONTRACTDATE is also a non-nullable DateTime and reads as DateTime.MinValue on an
		/// instance where it was never assigned.
		/// </summary>
		public DateTime CONTRACTDATE { get; set; }

		[MaxLength(5)]
		public string CPACNTRYCODE { get; set; }

		[MaxLength(65)]
		public string NACECODE { get; set; }

		public short FIRMTYPE { get; set; }

		[MaxLength(51)]
		public string FIRMEMAILADDR { get; set; }

		[MaxLength(16)]
		public string CPAFAXNR { get; set; }

		[MaxLength(11)]
		public string CPAZIPCODE { get; set; }

		[MaxLength(21)]
		public string CPACOUNTRY { get; set; }

		[MaxLength(31)]
		public string PTIMESTAMPPASS { get; set; }

		[MaxLength(31)]
		public string PTIMESTAMPUSER { get; set; }

		public int PTIMESTAMPPORT { get; set; }

		[MaxLength(201)]
		public string PTIMESTAMPHOST { get; set; }

		[MaxLength(31)]
		public string TIMESTAMPPASS { get; set; }

		[MaxLength(31)]
		public string TIMESTAMPUSER { get; set; }

		public short USEPROXY { get; set; }

		[MaxLength(201)]
		public string TIMESTAMPSERVER { get; set; }

		[MaxLength(201)]
		public string TIMESTAMPAPPPTH { get; set; }

		public int TIMESTAMPPORT { get; set; }

		public int JGCOMPANYNR { get; set; }

		public int JGPERIODNR { get; set; }

		[MaxLength(61)]
		public string JGHRFIRMCODE { get; set; }

		[MaxLength(201)]
		public string JGSERVERURL { get; set; }

		[MaxLength(51)]
		public string JGUSERNAME { get; set; }

		[MaxLength(51)]
		public string JGPASSWORD { get; set; }

		/// <summary>
		/// DEDUCTLIMIT is a double, so decimal amounts are held as binary floating-point
		/// approximations.
		/// </summary>
		public double DEDUCTLIMIT { get; set; }

		public short EINVCONTTYPE { get; set; }

		[MaxLength(101)]
		public string SENDERLABELCODE { get; set; }

		[MaxLength(101)]
		public string POSTLABELCODE { get; set; }

		public short EBOOKCONTTYPE { get; set; }

		[MaxLength(255)]
		public string OFFICALTITLE { get; set; }

		[MaxLength(51)]
		public string MERSISNO { get; set; }

		[MaxLength(51)]
		public string FAXUSERKEY { get; set; }

		[MaxLength(51)]
		public string FAXEMAILADDR { get; set; }

		/// <summary>
		/// EBOOKSTARTDATE follows the same rule as the other DateTime columns: DateTime.MinValue
		/// until it is set.
		/// </summary>
		public DateTime EBOOKSTARTDATE { get; set; }

		public short USEEARCHIVE { get; set; }

		[MaxLength(101)]
		public string INTSALESADDR { get; set; }

		[MaxLength(51)]
		public string FAXUSERNAME { get; set; }

		public short EBOOKCURRTYPE { get; set; }

		[MaxLength(51)]
		public string EARCENTPASS { get; set; }

		[MaxLength(251)]
		public string EARCENTDEFADDR { get; set; }

		public short EARCENTSEND { get; set; }

		[MaxLength(51)]
		public string EARCENTUSER { get; set; }

		[MaxLength(51)]
		public string YMMCONTNUMBER { get; set; }

		/// <summary>
		/// YMMCONTDATE is an int, unlike the DateTime columns, so it is stored and serialized as a
		/// number and this class does no date conversion on it.
		/// </summary>
		public int YMMCONTDATE { get; set; }

		[MaxLength(51)]
		public string YMMCONTTYPE { get; set; }

		/// <summary>
		/// LASTGLOBLINENO, LASTJOURNALNO and LASTCONTROLNO are only stored; no increment or
		/// numbering logic runs in this class.
		/// </summary>
		public int LASTGLOBLINENO { get; set; }

		public int LASTJOURNALNO { get; set; }

		public int LASTCONTROLNO { get; set; }

		public short ISYMMCONTRACTMADE { get; set; }

		public short ISEBOOKKEPTBYFIRM { get; set; }

		public short CPATITLE { get; set; }

		[MaxLength(51)]
		public string YMMCONTDESC { get; set; }

		[MaxLength(31)]
		public string YMMSURNAME { get; set; }

		[MaxLength(31)]
		public string YMMNAME { get; set; }

		public short BACKUPEBOOKS { get; set; }

		public short EINVCUSTOM { get; set; }

		[MaxLength(21)]
		public string YMMTAXNR { get; set; }

		[MaxLength(21)]
		public string YMMTCNO { get; set; }

		[MaxLength(21)]
		public string YMMCHAMBNR { get; set; }

		[MaxLength(101)]
		public string SENDERLABELCODEDESP { get; set; }

		[MaxLength(101)]
		public string POSTLABELCODEDESP { get; set; }

		public short USEEDESPATCH { get; set; }

		[MaxLength(51)]
		public string YMMEMAIL { get; set; }

		[MaxLength(16)]
		public string YMMFAXNR { get; set; }

		[MaxLength(16)]
		public string YMMPHONE { get; set; }

		[MaxLength(101)]
		public string TAXPAYERNAME { get; set; }

		[MaxLength(101)]
		public string TAXPAYERCODE { get; set; }

		public short EINVOICETYPSGK { get; set; }

		public short SHAALGORITHM { get; set; }

		public short USEEPRODUCERREC { get; set; }

		[MaxLength(51)]
		public string CPAKDSPASSWORD { get; set; }

		[MaxLength(51)]
		public string CPAUSERNAME { get; set; }

		public short USEETRADESMANINV { get; set; }

		public short GETCPAFROMDIV { get; set; }

		public short LIQUIDATEDFIRM { get; set; }

		/// <summary>
		/// LIQUIDATINGDATE is an int like YMMCONTDATE, so it is serialized as a number rather than
		/// a date.
		/// </summary>
		public int LIQUIDATINGDATE { get; set; }

		public short LIQUIDATIONTYP { get; set; }

		public short CPATCKN { get; set; }

		public short USEPAPERINV { get; set; }


		/// <summary>
		/// [NotMapped] keeps Donemler out of database mapping, so a firm loaded through an
		/// annotation-aware mapper keeps the empty list from the constructor; with no
		/// JsonPropertyName it serializes as "Donemler".
		/// </summary>
		[NotMapped]
		public List<L_CAPIPERIOD> Donemler { get; set; }

		/// <summary>
		/// Starting Donemler as an empty list makes ToView return an empty period list, not null,
		/// for a freshly built firm; if the property is later set to null, the ?. in ToView yields
		/// a null list.
		/// </summary>
		public L_CAPIFIRM() {
			Donemler = new List<L_CAPIPERIOD>();
		}

		/// <summary>
		/// Builds a new Firma from id, number, name and title only, and converts each period with
		/// L_CAPIPERIOD.ToView into a new list; no other column reaches the view.
		/// </summary>
		public Firma ToView() {
			return new Firma {
				Id = LOGICALREF,
				Numara = NR,
				Ad = NAME,
				Baslik = TITLE,
				Donemler = Donemler?.Select(x => x.ToView()).ToList()
			};
		}

		/// <summary>
		/// Joins the number and name with " - ", e.g. NR 5 and NAME "Merkez" give "5 - Merkez"; a
		/// null NAME formats as an empty string, giving "5 - ".
		/// </summary>
		public override string ToString() {
			return string.Format("{0} - {1}", NR, NAME);
		}
	}
}
