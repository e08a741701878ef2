namespace Zaqueu.Application.DTO.License;

public record LicenseCreateRequest(int ClientId, DateTime StartDate, DateTime ExpirationDate);

public record LicenseUpdateRequest(int ClientId, DateTime StartDate, DateTime ExpirationDate)
{
    public int Id { get; set; }
}
