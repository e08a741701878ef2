namespace Zaqueu.Application.Services;

public abstract class SoftDeleteService<T>(AppDbContext db) where T : BaseEntity
{
    protected readonly AppDbContext Db = db;

    protected abstract IQueryable<T> Query { get; }

    protected Task<List<T>> ListAsync(bool deleted) => Query.Where(e => e.IsDeleted == deleted).ToListAsync();

    protected Task<T> GetAsync(int id, bool? deleted = false) =>
        Query.FirstOrDefaultAsync(e => e.Id == id && (deleted == null || e.IsDeleted == deleted));

    protected async Task<T> AddAsync(T entity)
    {
        Db.Add(entity);
        await Db.SaveChangesAsync();
        return entity;
    }

    protected async Task<T> UpdateAsync(int id, Action<T> change, bool? deleted = false)
    {
        var entity = await GetAsync(id, deleted);
        if (entity == null) return null;
        change(entity);
        await Db.SaveChangesAsync();
        return entity;
    }

    protected async Task<bool> SoftDeleteAsync(int id) => await UpdateAsync(id, e => e.IsDeleted = true) != null;

    protected async Task<bool> RestoreAsync(int id) => await UpdateAsync(id, e => e.IsDeleted = false, true) != null;

    public async Task<bool> ChangeStatusAsync(int id) => await UpdateAsync(id, e => e.Active = !e.Active) != null;

    protected async Task<bool> RemoveAsync(int id) => await UpdateAsync(id, e => Db.Remove(e), null) != null;
}
