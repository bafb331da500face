/*
 * Three Bul overloads find a Kullanici by id, by ad, or by ad with parola; another call lists ERP
 * firma numbers for a Kullanici id.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IKullaniciRepository
    {
        Kullanici Bul(int id);
        Kullanici Bul(string ad);
        Kullanici Bul(string ad, string parola);
        List<int> KullaniciyaTanimliERPFirmaNumaralariniAl(int id);
    }
}
