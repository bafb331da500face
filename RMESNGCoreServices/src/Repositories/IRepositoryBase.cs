/*
 * Ekle, Guncelle and Sil take a TModel and return an int; Listele returns a List<TModel>.
 */
using System.Collections.Generic;

namespace R_MES.NG.Core.Repositories
{
    public interface IRepositoryBase<TModel>
    {
        int Ekle(TModel model);
        int Guncelle(TModel model);
        int Sil(TModel model);
        List<TModel> Listele();
    }
}
