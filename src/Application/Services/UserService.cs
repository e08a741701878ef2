namespace Zaqueu.Application.Services;

public class UserService(AppDbContext db, ITenantProvider tenant) : SoftDeleteService<User>(db), IUserService
{
    protected override IQueryable<User> Query => Db.Users.Where(u => u.ClientId == tenant.GetClientId());

    public Task<List<User>> GetAllUsersAsync() => ListAsync(false);
    public Task<List<User>> GetDeletedUsersAsync() => ListAsync(true);
    public Task<User> GetUserByIdAsync(int id) => GetAsync(id);
    public Task<bool> PermanentDeleteUserAsync(int id) => RemoveAsync(id);
    public Task<bool> DeleteUserAsync(int id) => SoftDeleteAsync(id);
    public Task<bool> RestoreUserAsync(int id) => RestoreAsync(id);

    public Task<User> CreateUserAsync(UserCreateRequest request) => AddAsync(new User
    {
        ClientId = tenant.GetClientId(), Name = request.Name, Email = request.Email,
        FinanceAccess = request.FinanceAccess, HumanResourcesAccess = request.HumanResourcesAccess
    });

    public Task<User> UpdateUserByClientAsync(UserUpdateByClientRequest request) => UpdateAsync(request.Id, u =>
    {
        u.Name = request.Name; u.Email = request.Email;
        u.FinanceAccess = request.FinanceAccess; u.HumanResourcesAccess = request.HumanResourcesAccess;
    });
}
