/*
 * Holds EF Core's record of the current model, which the tooling compares against RMESDbContext
 * when a new migration is added, to work out what changed. It describes only the OperatorHareketi
 * entity mapped to OperatorHareketleri, matching the target model in Initial, so adding a
 * migration without a model change produces an empty one.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace R_MES.NG.Data.EF.Migrations
{
    [DbContext(typeof(RMESDbContext))]
    internal class RMESDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.0.1")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            modelBuilder.Entity("R_MES.NG.Models.OperatorHareketi", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("IstasyonId")
                        .HasColumnType("int");

                    b.Property<int>("OperasyonId")
                        .HasColumnType("int");

                    b.Property<int>("OperatorId")
                        .HasColumnType("int");

                    b.Property<DateTime>("Tarih")
                        .HasColumnType("datetime2");

                    b.Property<short>("Tur")
                        .HasColumnType("smallint");

                    b.Property<int>("UretimId")
                        .HasColumnType("int");

                    b.Property<int>("UretimOperasyonId")
                        .HasColumnType("int");

                    // Id is the key, and with ValueGeneratedOnAdd plus the identity strategy EF
                    // Core leaves it unset on insert and reads back the value the database
                    // generates.
                    b.HasKey("Id");

                    b.ToTable("OperatorHareketleri");
                });
#pragma warning restore 612, 618
        }
    }
}
