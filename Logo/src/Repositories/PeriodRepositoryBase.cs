using System;

using Logo.Core.Data;

namespace Logo.Repositories
{
  /// <summary>
  /// Base for period tables; the name is resolved first for the firm, then for the period.
  /// </summary>
  public abstract class PeriodRepositoryBase : FirmRepositoryBase
  {

    protected readonly PeriodContext PeriodContext;

    public PeriodRepositoryBase(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext) : base(dbHelper, logoContext, firmContext)
    {
      Check.NotNull(periodContext, "periodContext");
      this.PeriodContext = periodContext;
    }

    /// <summary>
    /// After the firm step, for example "LG_007_PP_X", period 3 becomes "LG_007_03_X"; only the
    /// "_PP_" placeholder is replaced, with the period padded to two digits.
    /// </summary>
    protected override string TableName<T>()
    {
      var period = this.PeriodContext.PeriodNumber.ToString().PadLeft(2, '0');
      return base.TableName<T>().Replace("_PP_", $"_{period}_");
    }
  }
}
