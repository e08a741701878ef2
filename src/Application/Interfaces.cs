namespace Zaqueu.Application.Interfaces;

public interface IUserService
{
    Task<List<User>> GetAllUsersAsync();
    Task<List<User>> GetDeletedUsersAsync();
    Task<User> GetUserByIdAsync(int id);
    Task<User> CreateUserAsync(UserCreateRequest request);
    Task<User> UpdateUserByClientAsync(UserUpdateByClientRequest request);
    Task<bool> PermanentDeleteUserAsync(int id);
    Task<bool> DeleteUserAsync(int id);
    Task<bool> RestoreUserAsync(int id);
    Task<bool> ChangeStatusAsync(int id);
}

public interface IMemberService
{
    Task<List<Member>> GetAllMembersAsync();
    Task<List<Member>> GetDeletedMembersAsync();
    Task<Member> GetMemberByIdAsync(int id);
    Task<Member> CreateMemberAsync(MemberCreateRequest request);
    Task<Member> UpdateMemberAsync(MemberUpdateRequest request);
    Task<bool> PermanentDeleteMemberAsync(int id);
    Task<bool> DeleteMemberAsync(int id);
    Task<bool> RestoreMemberAsync(int id);
    Task<bool> ChangeStatusAsync(int id);
}

public interface ILicenseService
{
    Task<List<License>> GetAllLicensesAsync();
    Task<List<License>> GetDeletedLicensesAsync();
    Task<List<License>> GetClientLicensesAsync(int clientId);
    Task<License> CreateLicenseAsync(LicenseCreateRequest request);
    Task<License> UpdateLicenseAsync(LicenseUpdateRequest request);
    Task<bool> PermanentDeleteLicenseAsync(int id);
    Task<bool> DeleteLicenseAsync(int id);
    Task<bool> RestoreLicenseAsync(int id);
    Task<bool> ChangeStatusAsync(int id);
}

public interface IEventService
{
    Task<Event> CreateEventAsync(EventCreateRequest request);
    Task<Event> CreateLicenseRequestEventAsync(EventCreateRequest request);
    Task<List<Event>> GetAllEventsAsync();
    Task<Event> GetEventByIdAsync(int id);
}

public interface IReportService
{
    Task<List<ReportGroupResult>> GetIncomesByCategoryAsync(DateTime start, DateTime end);
    Task<List<ReportGroupResult>> GetIncomesByPaymentMethodAsync(DateTime start, DateTime end);
    Task<List<ReportGroupResult>> GetExpensesByCategoryAsync(DateTime start, DateTime end);
    Task<List<ReportGroupResult>> GetExpensesByPaymentMethodAsync(DateTime start, DateTime end);
    Task<List<ReportGroupResult>> GetExpensesByAccountAsync(DateTime start, DateTime end);
    Task<List<ReportGroupResult>> GetExpensesBySupplierAsync(DateTime start, DateTime end);
    Task<AnnualCashFlowDto> GetAnnualCashFlowAsync(int year);
    Task<AnnualCashFlowByCategoryDto> GetAnnualCashFlowByCategoryAsync(int year);
}
