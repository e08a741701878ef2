/*
 * Serves dashboard data to callers who hold the USER role and also satisfy the FinanceAccess
 * policy, since stacked Authorize attributes must all pass.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Zaqueu.Application.DTO.Financial;
using Zaqueu.Application.Interfaces.Services.Financial;

namespace Zaqueu.API.Controllers;

[ApiController]
[Route("api/financial/dashboard")]
[Authorize(Roles = "USER")]
[Authorize(Policy = "FinanceAccess")]
public class FinancialDashboardController : ControllerBase
{
    private readonly IFinancialDashboardService _financialDashboardService;
    private readonly ITenantProvider _tenantProvider;

    public FinancialDashboardController(
        IFinancialDashboardService financialDashboardService,
        ITenantProvider tenantProvider)
    {
        _financialDashboardService = financialDashboardService;
        _tenantProvider = tenantProvider;
    }

    [HttpGet]
    public async Task<IActionResult> GetDashboard([FromQuery] FinancialDashboardRequest request)
    {
        var clientId = _tenantProvider.GetClientId();

        // Query-string values are bound into the request object by FromQuery and passed to the
        // service, and its result is returned with 200.
        var result = await _financialDashboardService.GetDashboardDataAsync(request);

        return Ok(result);
    }
}
