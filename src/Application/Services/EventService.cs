namespace Zaqueu.Application.Services;

public class EventService(AppDbContext db) : IEventService
{
    public Task<Event> CreateEventAsync(EventCreateRequest request) => AddAsync(request, EventType.General);

    public Task<Event> CreateLicenseRequestEventAsync(EventCreateRequest request) => AddAsync(request, EventType.LicenseRequest);

    public Task<List<Event>> GetAllEventsAsync() => db.Events.ToListAsync();

    public Task<Event> GetEventByIdAsync(int id) => db.Events.FirstOrDefaultAsync(e => e.Id == id);

    private async Task<Event> AddAsync(EventCreateRequest request, EventType type)
    {
        var @event = new Event { Type = type, Name = request.Name, Email = request.Email, Description = request.Description, CreatedAt = DateTime.UtcNow };
        db.Events.Add(@event);
        await db.SaveChangesAsync();
        return @event;
    }
}
