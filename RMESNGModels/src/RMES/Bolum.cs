/*
 * RMES-side record with a name, card code, password, an Aktif flag and its Operator list; Operator
 * itself has no link back to Bolum.
 */
using System.Collections.Generic;

namespace R_MES.NG.Models.RMES
{
    public class Bolum
    {
        public int Id { get; set; }
        public string Ad { get; set; }        
        public string KartKodu { get; set; }
        public string Parola { get; set; }
        public bool Aktif { get; set; }
        public List<Operator> Operatorler { get; set; }
    }
}
