/*
 * Exposes license administration to ADMIN callers, forwarding each action to the injected license
 * service. It covers creation, listing, lookup of a client's licenses, update, and a trash
 * lifecycle of soft-delete, restore, status toggle and permanent delete. Boolean-returning actions
 * answer 404 with an error code when the service returns false, 204 after a permanent delete, and
 * 200 with the boolean otherwise.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Zaqueu.Application.DTO.License;
using Zaqueu.Application.Interfaces;
using Zaqueu.Domain.Entities;
using Zaqueu.Domain.Enums;

namespace Zaqueu.API.Controllers;

[ApiController]
[Route("api/license")]
[Authorize(Roles = "ADMIN")]
public class LicenseController : ControllerBase
{
    private readonly ILicenseService _licenseService;

    public LicenseController(ILicenseService licenseService)
    {
        _licenseService = licenseService;
    }

    [HttpPost("create")]
    public async Task<IActionResult> CreateLicense(LicenseCreateRequest request)
    {
        var license = await _licenseService.CreateLicenseAsync(request);
        return Ok(license);
    }

    [HttpGet]
    public async Task<IActionResult> GetAllLicenses()
    {
        List<License> licenses = await _licenseService.GetAllLicensesAsync();
        return Ok(licenses);
    }

    /// <summary>
    /// The leading slash makes this template absolute, so the action answers at /client/{clientId}
    /// instead of under api/license, while the class-level ADMIN requirement still applies.
    /// </summary>
    [HttpGet("/client/{clientId}")]
    public async Task<IActionResult> GetByClientId(int clientId)
    {
        var license = await _licenseService.GetClientLicensesAsync(clientId);
        return Ok(license);
    }

    [HttpPut("{id}")]
    public async Task<IActionResult> UpdateLicense(int id, LicenseUpdateRequest request)
    {
        // The route id replaces any Id in the body before the update, so the URL picks the
        // license.
        request.Id = id;
        var license = await _licenseService.UpdateLicenseAsync(request);
        return Ok(license);
    }

    /// <summary>
    /// The literal "trash" segment takes precedence over {id} templates in attribute routing.
    /// </summary>
    [HttpGet("trash")]
    public async Task<IActionResult> GetDeleted()
    {
        List<License> licenses = await _licenseService.GetDeletedLicensesAsync();
        return Ok(licenses);
    }

    [HttpDelete("{id}/permanent")]
    public async Task<IActionResult> PermanentDelete(int id)
    {
        var deleted = await _licenseService.PermanentDeleteLicenseAsync(id);
        if (!deleted) return NotFound(new { message = ErrorType.userNotFound });
        // NoContent sends 204 with no body.
        return NoContent();
    }

    [HttpPatch("{id}/delete")]
    public async Task<IActionResult> Delete(int id)
    {
        var deleted = await _licenseService.DeleteLicenseAsync(id);
        if (!deleted) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(deleted);
    }

    [HttpPatch("{id}/restore")]
    public async Task<IActionResult> Restore(int id)
    {
        var restored = await _licenseService.RestoreLicenseAsync(id);
        if (!restored) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(restored);
    }

    [HttpPatch("{id}/status")]
    public async Task<IActionResult> ChangeStatus(int id)
    {
        var result = await _licenseService.ChangeStatusAsync(id);
        if (!result) return NotFound(new { message = ErrorType.userNotFound });
        return Ok(result);
    }
}
