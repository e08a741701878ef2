namespace Zaqueu.Application.Services;

public class LicenseService(AppDbContext db) : SoftDeleteService<License>(db), ILicenseService
{
    protected override IQueryable<License> Query => Db.Licenses;

    public Task<List<License>> GetAllLicensesAsync() => ListAsync(false);
    public Task<List<License>> GetDeletedLicensesAsync() => ListAsync(true);
    public Task<List<License>> GetClientLicensesAsync(int clientId) =>
        Query.Where(l => l.ClientId == clientId && !l.IsDeleted).ToListAsync();
    public Task<bool> PermanentDeleteLicenseAsync(int id) => RemoveAsync(id);
    public Task<bool> DeleteLicenseAsync(int id) => SoftDeleteAsync(id);
    public Task<bool> RestoreLicenseAsync(int id) => RestoreAsync(id);

    public Task<License> CreateLicenseAsync(LicenseCreateRequest request) =>
        AddAsync(new License { ClientId = request.ClientId, StartDate = request.StartDate, ExpirationDate = request.ExpirationDate });

    public Task<License> UpdateLicenseAsync(LicenseUpdateRequest request) => UpdateAsync(request.Id, license =>
    {
        license.ClientId = request.ClientId;
        license.StartDate = request.StartDate;
        license.ExpirationDate = request.ExpirationDate;
    });
}
