/*
 * Exposes user management over HTTP to callers in the CLIENT role, each action passing its input
 * to the injected user service and wrapping the outcome in a response. Besides list, lookup,
 * create and update, separate endpoints list trashed users, soft-delete, restore, toggle status
 * and permanently delete. Actions that get a boolean from the service answer 404 with an error
 * code when it is false.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Zaqueu.Application.DTO.User;
using Zaqueu.Application.Interfaces;
using Zaqueu.Domain.Enums;

namespace Zaqueu.API.Controllers;

[ApiController]
[Route("api/client/user")]
[Authorize(Roles = "CLIENT")]
public class ClientUserController : ControllerBase
{
    private readonly IUserService _userService;

    public ClientUserController(IUserService userService)
    {
        _userService = userService;
    }

    [HttpGet]
    public async Task<IActionResult> GetAllUsers()
    {
        var users = await _userService.GetAllUsersAsync();
        return Ok(users);
    }

    /// <summary>
    /// The literal segment "trash" outranks the {id} template in attribute routing, so GET trash is
    /// never bound as an id.
    /// </summary>
    [HttpGet("trash")]
    public async Task<IActionResult> GetDeletedUsers()
    {
        var users = await _userService.GetDeletedUsersAsync();
        return Ok(users);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> GetById(int id)
    {
        // The service result goes back with 200 as it is; this action has no 404 branch of its
        // own.
        var user = await _userService.GetUserByIdAsync(id);
        return Ok(user);
    }

    [HttpPost("create")]
    public async Task<IActionResult> CreateUser(UserCreateRequest request)
    {
        var user = await _userService.CreateUserAsync(request);
        return Ok(user);
    }

    [HttpPut("{id}")]
    public async Task<IActionResult> UpdateUserAsClient(int id, UserUpdateByClientRequest request)
    {
        // The route id overwrites any Id sent in the body, so the URL decides which user is
        // updated.
        request.Id = id;
        var user = await _userService.UpdateUserByClientAsync(request);
        return Ok(user);
    }

    [HttpDelete("{id}/permanent")]
    public async Task<IActionResult> PermanentDelete(int id)
    {
        var deleted = await _userService.PermanentDeleteUserAsync(id);
        if (!deleted) return NotFound(new { message = ErrorType.userNotFound });
        return NoContent();
    }

    [HttpPatch("{id}/delete")]
    public async Task<IActionResult> Delete(int id)
    {
        var deleted = await _userService.DeleteUserAsync(id);
        if (!deleted) return NotFound(new { message = ErrorType.userNotFound });
        // Reaching this line means deleted is true, so the body is just that boolean.
        return Ok(deleted);
    }

    [HttpPatch("{id}/restore")]
    public async Task<IActionResult> Restore(int id)
    {
        var restored = await _userService.RestoreUserAsync(id);
        if (!restored) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(restored);
    }

    [HttpPatch("{id}/status")]
    public async Task<IActionResult> ChangeStatus(int id)
    {
        var result = await _userService.ChangeStatusAsync(id);
        if (!result) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(result);
    }
}
