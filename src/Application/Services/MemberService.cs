namespace Zaqueu.Application.Services;

public class MemberService(AppDbContext db, ITenantProvider tenant) : SoftDeleteService<Member>(db), IMemberService
{
    protected override IQueryable<Member> Query => Db.Members.Where(m => m.ClientId == tenant.GetClientId());

    public Task<List<Member>> GetAllMembersAsync() => ListAsync(false);
    public Task<List<Member>> GetDeletedMembersAsync() => ListAsync(true);
    public Task<Member> GetMemberByIdAsync(int id) => GetAsync(id);
    public Task<bool> PermanentDeleteMemberAsync(int id) => RemoveAsync(id);
    public Task<bool> DeleteMemberAsync(int id) => SoftDeleteAsync(id);
    public Task<bool> RestoreMemberAsync(int id) => RestoreAsync(id);

    public Task<Member> CreateMemberAsync(MemberCreateRequest request) =>
        AddAsync(new Member { ClientId = tenant.GetClientId(), Name = request.Name, Email = request.Email, Phone = request.Phone });

    public Task<Member> UpdateMemberAsync(MemberUpdateRequest request) =>
        UpdateAsync(request.Id, m => { m.Name = request.Name; m.Email = request.Email; m.Phone = request.Phone; });
}
