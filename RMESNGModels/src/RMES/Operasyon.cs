/*
 * RMES operation definition whose planned duration is kept as four separate int parts and combined
 * on demand into a TimeSpan.
 */
using System;

namespace R_MES.NG.Models.RMES
{
    public class Operasyon
    {
        public int Id { get; set; }
        public int Numara { get; set; }
        public string Ad { get; set; }
        public bool FasonMu { get; set; }        
        public int PlanlananSureGun { get; set; }
        public int PlanlananSureSaat { get; set; }
        public int PlanlananSureDakika { get; set; }
        public int PlanlananSureSaniye { get; set; }
        public bool Aktif { get; set; }

        /// <summary>
        /// Passes the parts straight to TimeSpan's day/hour/minute/second constructor, which
        /// carries over excess values: Gun 1, Saat 2, Dakika 90 gives 1.03:30:00. Negative parts
        /// are subtracted, and a total beyond TimeSpan's range throws ArgumentOutOfRangeException.
        /// </summary>
        public TimeSpan PlanlananSureTimeSpanOlustur()
        {
            return new TimeSpan(this.PlanlananSureGun, this.PlanlananSureSaat, this.PlanlananSureDakika, this.PlanlananSureSaniye);
        }
    }
}
