/*
 * Bundles a DispatchService and an InvoiceService built on the same PeriodContext, so both work on
 * one period and database connection.
 */
namespace Logo.Services
{
  public class PeriodServiceContext
  {
    private readonly PeriodContext _periodContext;
    public DispatchService Dispatch { get; private set; }
    public InvoiceService Invoice { get; private set; }

    public PeriodServiceContext(PeriodContext periodContext)
    {
      Check.NotNull(periodContext, nameof(periodContext));
      _periodContext = periodContext;
      Dispatch = new DispatchService(_periodContext);
      Invoice = new InvoiceService(_periodContext);
    }
  }
}
