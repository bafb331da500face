using Logo.Core.Data;

namespace Logo.Repositories
{
  /// <summary>
  /// Firma bazlı tablalara erişim temsil eder
  /// </summary>
  public abstract class FirmRepositoryBase : LogoRepositoryBase
  {
    #region Fields

    /// <summary>
    /// Firma bilgisini içeren nesneyi tutar
    /// </summary>
    protected readonly FirmContext FirmContext;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// FirmRepositoryBase nesneleri için varsayılan yapılandırıcı.
    /// </summary>
    /// <param name="dbHelper">CRUD metodlarının yürütüldüğü nesne</param>
    /// <param name="logoContext">Logo programının çalışması için gerekli parametreler</param>
    /// <param name="firmContext">Firma bilgisini temsil eden nesne</param>
    public FirmRepositoryBase(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext) : base(dbHelper, logoContext)
    {
      Check.NotNull(firmContext, "firmContext");
      this.FirmContext = firmContext;
    }
    #endregion Constructors

    #region Methods

    /// <summary>
    /// Firma numarası önek ve sonek olarak kullanıldığı tablo adını bulur
    /// </summary>
    /// <typeparam name="T">Şablonu tamamlanacak tipin sınıfı</typeparam>
    protected override string TableName<T>()
    {
      // The firm number is padded to three digits, so firm 7 turns "LG_FFF_ITEMS" into
      // "LG_007_ITEMS"; LV_FFF views are renamed the same way.
      var firmNumberText = this.FirmContext.FirmNumber.ToString().PadLeft(3, '0');
      // Only the literal LG_FFF and LV_FFF placeholders are replaced; any other name comes back
      // exactly as the base returns it.
      return base.TableName<T>().Replace("LG_FFF", "LG_" + firmNumberText).Replace("LV_FFF", "LV_" + firmNumberText);
    }
    #endregion Methods
  }
}
