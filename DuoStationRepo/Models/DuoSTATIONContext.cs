/*
 * Maps every set the data access classes query and picks the database provider from the connection
 * string the context is built with. The data access methods create one context per call and
 * dispose it, so nothing stays tracked between calls. Only Setting needs its key configured here,
 * because the other models follow the Id or type-name-plus-Id key convention.
 */
using Microsoft.EntityFrameworkCore;

namespace DuoStationRepo.Models;

/// <summary>
/// The support database. A connection string naming a SQLite file (Data Source=….db) opens the
/// SQLite stand-in; any other opens SQL Server.
/// </summary>
public class DuoSTATIONContext : DbContext
{
    /// <summary>
    /// Kept until OnConfiguring, which EF runs when the context is first used rather than in the
    /// constructor.
    /// </summary>
    private readonly string connectionString;

    public DuoSTATIONContext(string connectionString)
    {
        this.connectionString = connectionString;
    }

    public DbSet<Case> Cases { get; set; }
    public DbSet<CaseEvent> CaseEvents { get; set; }
    public DbSet<CaseItem> CaseItems { get; set; }
    public DbSet<CaseContact> CaseContacts { get; set; }
    public DbSet<CaseDevice> CaseDevices { get; set; }
    public DbSet<CaseGroup> CaseGroups { get; set; }
    public DbSet<CategoriesLevel1> CategoriesLevel1 { get; set; }
    public DbSet<CategoriesLevel2> CategoriesLevel2 { get; set; }
    public DbSet<CategoriesLevel3> CategoriesLevel3 { get; set; }
    public DbSet<ChangeLogCase> ChangeLogCases { get; set; }
    public DbSet<Customer> Customers { get; set; }
    public DbSet<User> Users { get; set; }
    public DbSet<Document> Documents { get; set; }
    public DbSet<DocLink> DocLinks { get; set; }
    public DbSet<Info> Infos { get; set; }
    public DbSet<Inventory> Inventories { get; set; }
    public DbSet<Item> Items { get; set; }
    public DbSet<Itservice> Itservices { get; set; }
    public DbSet<Service> Services { get; set; }
    public DbSet<Debit> Debits { get; set; }
    public DbSet<OS> OS { get; set; }
    public DbSet<SysInfo> SysInfos { get; set; }
    public DbSet<Software> Softwares { get; set; }
    public DbSet<Setting> Settings { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Whitespace and trailing semicolons are trimmed before the test. "Data Source=app.db;"
        // counts as SQLite, but "Data Source=app.db;Cache=Shared" does not, because only the end
        // of the whole string is checked. The test is case-sensitive, so "app.DB" goes to SQL
        // Server.
        if (connectionString.Trim().TrimEnd(';').EndsWith(".db"))
        {
            optionsBuilder.UseSqlite(connectionString);
        }
        else
        {
            optionsBuilder.UseSqlServer(connectionString);
        }
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Setting has no Id-style property, so its name is made the key. This is what lets
        // GetPrefix expect at most one CasePrefix row.
        modelBuilder.Entity<Setting>().HasKey(S => S.SettingName);
    }
}
