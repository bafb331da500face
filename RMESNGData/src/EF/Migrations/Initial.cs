/*
 * Creates and drops the OperatorHareketleri table, and records the model EF Core expected when
 * this migration was generated. Up builds the table with an identity primary key and seven
 * non-nullable columns. Down removes the table, so running Down after Up returns the schema to
 * where it started. BuildTargetModel describes the same entity in ModelBuilder form and must stay
 * in step with the snapshot so later migrations compare against the right model.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace R_MES.NG.Data.EF.Migrations
{
    /// <summary>
    /// Binds this migration to RMESDbContext; the Migration attribute gives the identifier EF Core
    /// stores in its history table to decide whether the migration has already been applied.
    /// </summary>
    [DbContext(typeof(RMESDbContext))]
    [Migration("20191127161925_Initial")]
    public class Initial : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id uses identity seed 1 and increment 1, so SQL Server assigns 1, 2, 3 and so on,
            // and inserts must not supply Id themselves.
            migrationBuilder.CreateTable(
                name: "OperatorHareketleri",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Tur = table.Column<short>(nullable: false),
                    Tarih = table.Column<DateTime>(nullable: false),
                    IstasyonId = table.Column<int>(nullable: false),
                    UretimOperasyonId = table.Column<int>(nullable: false),
                    OperasyonId = table.Column<int>(nullable: false),
                    OperatorId = table.Column<int>(nullable: false),
                    UretimId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorHareketleri", x => x.Id);
                });
        }

        /// <summary>
        /// Drops the whole table, so any rows written since Up are lost when this migration is
        /// reverted.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "OperatorHareketleri");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.0.1")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // The column types here mirror the CLR types used in Up: short maps to smallint,
            // DateTime to datetime2 and int to int.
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

                    b.HasKey("Id");

                    b.ToTable("OperatorHareketleri");
                });
#pragma warning restore 612, 618
        }
    }
}
