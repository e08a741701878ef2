namespace Zaqueu.Application.DTO.User;

public record UserCreateRequest(string Name, string Email, bool FinanceAccess, bool HumanResourcesAccess);

public record UserUpdateByClientRequest(string Name, string Email, bool FinanceAccess, bool HumanResourcesAccess)
{
    public int Id { get; set; }
}
