/*
 * Builds the firm-level service set, which is an ItemService sharing the given FirmContext.
 */
namespace Logo.Services
{
  public class FirmServiceContext
  {
    private readonly FirmContext _firmContext;
    public ItemService Item { get; private set; }

    public FirmServiceContext(FirmContext firmContext)
    {
      Check.NotNull(firmContext, nameof(firmContext));
      _firmContext = firmContext;
      Item = new ItemService(_firmContext);
    }
  }
}
