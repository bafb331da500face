/*
 * Exposes the OperatorHareketi table to EF Core, taking connection and provider entirely from the
 * injected options.
 */
using Microsoft.EntityFrameworkCore;

using R_MES.NG.Models.RMES;

namespace R_MES.NG.Data.EF
{
    public class RMESDbContext : DbContext
    {
        public RMESDbContext(DbContextOptions<RMESDbContext> options)
            : base(options)
        {
        }

        // Model
        public virtual DbSet<OperatorHareketi> OperatorHareketleri { get; private set; }
    }
}
