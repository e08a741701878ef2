/*
 * Exposes member management to callers who hold the USER role and pass the HumanResourcesAccess
 * policy, both attributes being required. Each action forwards to the injected member service:
 * list, lookup, trashed list, create, update, soft-delete, restore, status toggle and permanent
 * delete. Actions that get a boolean back answer 404 with an error code when it is false, and the
 * others return the service result with 200.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Zaqueu.Application.DTO.Member;
using Zaqueu.Application.Interfaces;
using Zaqueu.Domain.Enums;

namespace Zaqueu.API.Controllers;

[ApiController]
[Route("api/member")]
[Authorize(Roles = "USER")]
[Authorize(Policy = "HumanResourcesAccess")]
public class MemberController : ControllerBase
{
    private readonly IMemberService _memberService;

    public MemberController(IMemberService memberService)
    {
        _memberService = memberService;
    }


    [HttpGet]
    public async Task<IActionResult> GetAllMembers()
    {
        var members = await _memberService.GetAllMembersAsync();
        return Ok(members);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> GetById(int id)
    {
        var member = await _memberService.GetMemberByIdAsync(id);
        return Ok(member);
    }

    /// <summary>
    /// Although declared after {id}, this literal route still wins for GET trash, because attribute
    /// routing orders by template specificity, not declaration order.
    /// </summary>
    [HttpGet("trash")]
    public async Task<IActionResult> GetDeletedMembers()
    {
        var members = await _memberService.GetDeletedMembersAsync();
        return Ok(members);
    }


    [HttpPost("create")]
    public async Task<IActionResult> CreateMember(MemberCreateRequest request)
    {
        var member = await _memberService.CreateMemberAsync(request);
        return Ok(member);
    }

    [HttpPut("{id}")]
    public async Task<IActionResult> UpdateMember(int id, MemberUpdateRequest request)
    {
        // The id from the URL overrides any Id in the body, so a different id in the body is
        // ignored.
        request.Id = id;
        var member = await _memberService.UpdateMemberAsync(request);
        return Ok(member);
    }

    [HttpDelete("{id}/permanent")]
    public async Task<IActionResult> PermanentDelete(int id)
    {
        var deleted = await _memberService.PermanentDeleteMemberAsync(id);
        if (!deleted) return NotFound(new { message = ErrorType.userNotFound });
        // A permanent delete ends with 204 and no body, unlike the soft-delete below, which
        // returns 200 with true.
        return NoContent();
    }

    [HttpPatch("{id}/delete")]
    public async Task<IActionResult> Delete(int id)
    {
        var deleted = await _memberService.DeleteMemberAsync(id);
        if (!deleted) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(deleted);
    }

    [HttpPatch("{id}/restore")]
    public async Task<IActionResult> Restore(int id)
    {
        var restored = await _memberService.RestoreMemberAsync(id);
        if (!restored) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(restored);
    }

    [HttpPatch("{id}/status")]
    public async Task<IActionResult> ChangeStatus(int id)
    {
        var result = await _memberService.ChangeStatusAsync(id);
        if (!result) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(result);
    }
}
