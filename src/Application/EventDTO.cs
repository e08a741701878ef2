namespace Zaqueu.Application.DTO.Event;

public record EventCreateRequest(string Name, string Email, string Description);
