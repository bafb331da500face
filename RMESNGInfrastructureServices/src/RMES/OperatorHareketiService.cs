/*
 * Records OperatorHareketi rows that link operators to production operations with a given movement
 * type. OperatorHareketiEkle pairs every operator with every operation id and skips a pair whose
 * latest movement already has the same type. For each remaining pair it loads the UretimOperasyon,
 * copies its production, operation and station ids into the new row and adds that row through the
 * repository. The station variant first collects the ids of all operations at one station for an
 * ERP company, then hands them to OperatorHareketiEkle.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using System.Linq;
    using Core;
    using Core.Exceptions;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Models.RMES;

    /// <inheritdoc />
    public class OperatorHareketiService : RMESServiceBase, IOperatorHareketiService
    {
        public OperatorHareketiService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }
        
        /// <inheritdoc />
        public void OperatorHareketiEkle(int[] operatorReferanslari, int[] uretimOperasyonReferanslari, OperatorHareketiTuru tur)
        {
            if (operatorReferanslari == null) throw new ArgumentNullException(nameof(operatorReferanslari));
            if (operatorReferanslari.Any(x => x <= 0)) throw new ArgumentOutOfRangeException(nameof(operatorReferanslari), operatorReferanslari, "Sıfırdan küçük veya eşit referans olmamalıdır");
            if (uretimOperasyonReferanslari == null) throw new ArgumentNullException(nameof(uretimOperasyonReferanslari));
            if (uretimOperasyonReferanslari.Any(x => x <= 0)) throw new ArgumentOutOfRangeException(nameof(uretimOperasyonReferanslari), uretimOperasyonReferanslari, "Sıfırdan küçük veya eşit referans olmamalıdır");
            if (!Enum.IsDefined(typeof(OperatorHareketiTuru), tur)) throw new ArgumentException($"{tur} türü tanımlı değil");
            // Empty arrays end the call only after all checks have run, so a null array or a
            // non-positive id still throws even when the other array is empty.
            if (operatorReferanslari.Length == 0 || uretimOperasyonReferanslari.Length == 0) return;

            // Pairs form a cross product: 2 operators and 3 operation ids give up to 6 rows, and
            // each pair queries the repository for its last movement and its UretimOperasyon
            // separately.
            foreach (var operatorReferansi in operatorReferanslari)
                foreach (var uretimOperasyonReferansi in uretimOperasyonReferanslari)
                {
                    var son = RMESRepositoryContext.OperatorHareketiRepository.SonOperasyonOperatorHareketiniAl(operatorReferansi, uretimOperasyonReferansi);
                    // If the latest movement for a pair already has this type, only that pair is
                    // skipped; later pairs still get theirs.
                    if (son != null && tur == son.Tur) continue; // Aynı türden değişim yoksa devam etmeye gerek yok.

                    // A missing record, or a non-positive UretimId, OperasyonId or IstasyonId,
                    // throws here; rows already passed to Ekle for earlier pairs stay as they are,
                    // since nothing in this method undoes them.
                    var uretimOperasyon = RMESRepositoryContext.UretimOperasyonRepository.IdIleBul(uretimOperasyonReferansi);
                    // ReSharper disable once UseNullPropagation
                    if (uretimOperasyon == null)
                        throw new NotFoundException($"{uretimOperasyonReferansi} referansına ait bir üretim operasyon tanımı bulunamadı");
                    // ReSharper disable once UseNullPropagation
                    if (uretimOperasyon.UretimId <= 0)
                        throw new BrokenRecordException(uretimOperasyon.UretimId, nameof(UretimOperasyon));
                    // ReSharper disable once UseNullPropagation
                    if (uretimOperasyon.OperasyonId <= 0)
                        throw new BrokenRecordException(uretimOperasyon.OperasyonId, nameof(UretimOperasyon));
                    // ReSharper disable once UseNullPropagation
                    if (uretimOperasyon.IstasyonId <= 0)
                        throw new BrokenRecordException(uretimOperasyon.IstasyonId, nameof(UretimOperasyon));

                    // Tarih is the local DateTime.Now, read separately for each row, so rows from
                    // one call can differ slightly in time.
                    var hareket = new OperatorHareketi {Tur = tur, Tarih = DateTime.Now, OperatorId = operatorReferansi, UretimId = uretimOperasyon.UretimId, UretimOperasyonId = uretimOperasyon.Id, OperasyonId = uretimOperasyon.OperasyonId, IstasyonId = uretimOperasyon.IstasyonId};
                    RMESRepositoryContext.OperatorHareketiRepository.Ekle(hareket);
                }
        }

        /// <inheritdoc />
        public void IstasyondakiTumOperasyonlaraOperatorHareketiEkle(int erpFirmaNo, int istasyonId, int[] operatorReferanslari, OperatorHareketiTuru tur)
        {
            if (!Validations.IsValidERPFirmaNo(erpFirmaNo)) throw new ArgumentOutOfRangeException(nameof(erpFirmaNo));
            if (istasyonId <= 0) throw new ArgumentOutOfRangeException(nameof(istasyonId));
            if (operatorReferanslari == null) throw new ArgumentNullException(nameof(operatorReferanslari));
            if (!Enum.IsDefined(typeof(OperatorHareketiTuru), tur)) throw new ArgumentException($"{tur} türü tanımlı değil");

            // A station with no operations for that company yields an empty array, and
            // OperatorHareketiEkle then writes nothing; operator ids are range-checked there, not
            // here.
            var uretimOperasyonReferanslari = RMESRepositoryContext.UretimOperasyonRepository.IstasyondakiOperasyonlariAl(erpFirmaNo, istasyonId).Select(x => x.Id).ToArray();
            OperatorHareketiEkle(operatorReferanslari, uretimOperasyonReferanslari, tur);
        }
    }
}
