namespace Zaqueu.Application.DTO.Member;

public record MemberCreateRequest(string Name, string Email, string Phone);

public record MemberUpdateRequest(string Name, string Email, string Phone)
{
    public int Id { get; set; }
}
