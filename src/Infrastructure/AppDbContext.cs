namespace Zaqueu.Infrastructure;

public class AppDbContext(DbContextOptions<AppDbContext> options) : DbContext(options)
{
    public DbSet<User> Users => Set<User>();
    public DbSet<Member> Members => Set<Member>();
    public DbSet<License> Licenses => Set<License>();
    public DbSet<Event> Events => Set<Event>();
    public DbSet<Transaction> Transactions => Set<Transaction>();
}
