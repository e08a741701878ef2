/*
 * Exposes event creation and lookup to ADMIN callers by forwarding each request to the injected
 * event service and returning its result with 200.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Zaqueu.Application.DTO.Event;
using Zaqueu.Application.Interfaces;
using Zaqueu.Domain.Entities;

namespace Zaqueu.API.Controllers;

[ApiController]
[Route("api/admin/event")]
[Authorize(Roles = "ADMIN")]
public class EventController : ControllerBase
{
    private readonly IEventService _eventService;

    public EventController(IEventService eventService)
    {
        _eventService = eventService;
    }

    [HttpPost]
    public async Task<IActionResult> CreateEvent(EventCreateRequest request)
    {
        var @event = await _eventService.CreateEventAsync(request);
        return Ok(@event);
    }

    /// <summary>
    /// AllowAnonymous overrides the class-level ADMIN requirement, so this action accepts
    /// unauthenticated callers and hands the same request type to a separate license-request
    /// service method.
    /// </summary>
    [HttpPost("create")]
    [AllowAnonymous]
    public async Task<IActionResult> CreateLicenseRequestEvent(EventCreateRequest request)
    {
        var @event = await _eventService.CreateLicenseRequestEventAsync(request);
        return Ok(@event);
    }

    [HttpGet]
    public async Task<IActionResult> GetAllEvents()
    {
        List<Event> events = await _eventService.GetAllEventsAsync();
        return Ok(events);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> GetById(int id)
    {
        // There is no null check here, so the reply for an unknown id depends on what the service
        // returns.
        var @event = await _eventService.GetEventByIdAsync(id);
        return Ok(@event);
    }
}
