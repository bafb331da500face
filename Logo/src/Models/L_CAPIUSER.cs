/*
 * Maps a user row to properties only; with no methods and no JSON renames, serialization uses the
 * C# names as they stand.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Logo.Models {
	public class L_CAPIUSER {
		/// <summary>
		/// [Key] makes LOGICALREF the primary key for annotation-aware mappers; NR is a separate
		/// short with no key role here.
		/// </summary>
		[Key]
		public int LOGICALREF { get; set; }
		public short NR { get; set; }
		[MaxLength(21)]
		public string NAME { get; set; }
		/// <summary>
		/// KEY_, PREVKEY1 and PREVKEY2 share a 32-character limit, while KEY_MD5 allows 51; this
		/// class neither fills nor checks any of them.
		/// </summary>
		[MaxLength(32)]
		public string KEY_ { get; set; }
		public short GROUPS1 { get; set; }
		public short FIRMNR { get; set; }
		public short LANG { get; set; }
		public short OPTIONS { get; set; }
		/// <summary>
		/// BLOCKED, DISABLED and similar switches are shorts, not bool, so readers compare the
		/// numbers themselves.
		/// </summary>
		public short BLOCKED { get; set; }
		public short LOGFLAG { get; set; }
		[MaxLength(13)]
		public string INTFRES { get; set; }
		[MaxLength(51)]
		public string EMAILA { get; set; }
		public short DEFROLE { get; set; }
		/// <summary>
		/// ROLES1 to ROLES5 and EXTROLES1 to EXTROLES5 are two sets of five separate shorts;
		/// nothing here groups them into an array or combines them.
		/// </summary>
		public short ROLES1 { get; set; }
		public short ROLES2 { get; set; }
		public short ROLES3 { get; set; }
		public short ROLES4 { get; set; }
		public short ROLES5 { get; set; }
		public int USEREXT { get; set; }
		public short UNIFLOG { get; set; }
		public short DMCONN { get; set; }
		public short WEBCONN { get; set; }
		public short EXTROLES1 { get; set; }
		public short EXTROLES2 { get; set; }
		public short EXTROLES3 { get; set; }
		public short EXTROLES4 { get; set; }
		public short EXTROLES5 { get; set; }
		public short SELLER { get; set; }
		[MaxLength(11)]
		public string SPECODE { get; set; }
		[MaxLength(11)]
		public string CYPHCODE { get; set; }
		public short DIVNR { get; set; }
		public short DEPTNR { get; set; }
		public short WHNR { get; set; }
		/// <summary>
		/// KEYCDATE is a non-nullable DateTime and holds DateTime.MinValue on a new instance.
		/// </summary>
		public DateTime KEYCDATE { get; set; }
		public short DISABLED { get; set; }
		public short PRCLIMITGRP { get; set; }
		public short BUDGETADMIN { get; set; }
		[MaxLength(32)]
		public string PREVKEY1 { get; set; }
		[MaxLength(32)]
		public string PREVKEY2 { get; set; }
		public short FOCUSADMIN { get; set; }
		public short BLOCKEDTHEME { get; set; }
		public short FACTNR { get; set; }
		public short ACTIVEDIRECTORYUSER { get; set; }
		public short ADUSERCANNOTMODIFY { get; set; }
		public short SINGLESIGNON { get; set; }
		public short WORKSPACE { get; set; }
		public short LOCALCALDR { get; set; }
		public short FORCERELOGIN { get; set; }
		/// <summary>
		/// FAILEDLOGINS is only stored; this class does no counting and applies no limit.
		/// </summary>
		public short FAILEDLOGINS { get; set; }
		[MaxLength(25)]
		public string PHONENO { get; set; }
		[MaxLength(25)]
		public string USERNAME { get; set; }
		[MaxLength(25)]
		public string USERSURNAME { get; set; }
		[MaxLength(51)]
		public string KEY_MD5 { get; set; }
		public short ACCESSTYPE { get; set; }
		public short USERTYPE { get; set; }
		public short KVKKUSER { get; set; }
		[MaxLength(101)]
		public string USRPROJECTCODE { get; set; }
	}
}
