/*
 * Serves financial reports to callers with the USER role who also pass the FinanceAccess policy.
 * The period-based endpoints group incomes and expenses by category, payment method, account or
 * supplier, each resolving optional query dates through one shared helper before calling the
 * injected report service. The annual cash-flow endpoints take an optional year instead and
 * default it to the current UTC year. Results are returned with 200 as the service produces them.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Zaqueu.Application.DTOs.Reports;
using Zaqueu.Application.Interfaces;

namespace Zaqueu.API.Controllers;

[ApiController]
[Route("api/reports")]
[Authorize(Roles = "USER")]
[Authorize(Policy = "FinanceAccess")]
public class ReportsController : ControllerBase
{
    private readonly IReportService _reportService;

    public ReportsController(IReportService reportService)
    {
        _reportService = reportService;
    }

    // ============================================================
    // GROSS RECEIPTS
    // ============================================================

    [HttpGet("incomes/by-category")]
    public async Task<ActionResult<IEnumerable<ReportGroupResult>>> GetIncomesByCategory(
        [FromQuery] DateTime? startDate,
        [FromQuery] DateTime? endDate)
    {
        // Both bounds are resolved before the service call, so the service receives concrete
        // DateTime values rather than nulls.
        var (start, end) = ResolveDates(startDate, endDate);
        var result = await _reportService.GetIncomesByCategoryAsync(start, end);
        return Ok(result);
    }

    [HttpGet("incomes/by-payment-method")]
    public async Task<ActionResult<IEnumerable<ReportGroupResult>>> GetIncomesByPaymentMethod(
        [FromQuery] DateTime? startDate,
        [FromQuery] DateTime? endDate)
    {
        var (start, end) = ResolveDates(startDate, endDate);
        var result = await _reportService.GetIncomesByPaymentMethodAsync(start, end);
        return Ok(result);
    }

    // ============================================================
    // EXPENSES
    // ============================================================

    [HttpGet("expenses/by-category")]
    public async Task<ActionResult<IEnumerable<ReportGroupResult>>> GetExpensesByCategory(
        [FromQuery] DateTime? startDate,
        [FromQuery] DateTime? endDate)
    {
        var (start, end) = ResolveDates(startDate, endDate);
        var result = await _reportService.GetExpensesByCategoryAsync(start, end);
        return Ok(result);
    }

    [HttpGet("expenses/by-payment-method")]
    public async Task<ActionResult<IEnumerable<ReportGroupResult>>> GetExpensesByPaymentMethod(
        [FromQuery] DateTime? startDate,
        [FromQuery] DateTime? endDate)
    {
        var (start, end) = ResolveDates(startDate, endDate);
        var result = await _reportService.GetExpensesByPaymentMethodAsync(start, end);
        return Ok(result);
    }

    [HttpGet("expenses/by-account")]
    public async Task<ActionResult<IEnumerable<ReportGroupResult>>> GetExpensesByAccount(
        [FromQuery] DateTime? startDate,
        [FromQuery] DateTime? endDate)
    {
        var (start, end) = ResolveDates(startDate, endDate);
        var result = await _reportService.GetExpensesByAccountAsync(start, end);
        return Ok(result);
    }

    [HttpGet("expenses/by-supplier")]
    public async Task<ActionResult<IEnumerable<ReportGroupResult>>> GetExpensesBySupplier(
        [FromQuery] DateTime? startDate,
        [FromQuery] DateTime? endDate)
    {
        var (start, end) = ResolveDates(startDate, endDate);
        var result = await _reportService.GetExpensesBySupplierAsync(start, end);
        return Ok(result);
    }

    // ============================================================
    // HELPERS (Default = Mês Atual)
    // ============================================================

    private static (DateTime start, DateTime end) ResolveDates(DateTime? start, DateTime? end)
    {
        // A single UtcNow read feeds both defaults, so they cannot straddle a day or month
        // boundary. For example, at 14:30 UTC on the 15th, start becomes the 1st at 00:00 UTC and
        // end becomes the 15th at 23:59:59.9999999, one tick before the next midnight.
        var now = DateTime.UtcNow;

        // Se startDate for null, define como o primeiro dia do mês atual
        var finalStart = start ?? new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);

        // Se endDate for null, define como o final do dia de hoje
        // Isso garante que vendas feitas hoje apareçam
        var finalEnd = end ?? now.Date.AddDays(1).AddTicks(-1);

        // Supplied values pass through unchanged, so a date-only endDate binds to midnight at the
        // start of that day. The two bounds are resolved independently, so one may default while
        // the other is given.
        return (finalStart, finalEnd);
    }

    [HttpGet("cash-flow")]
    public async Task<ActionResult<AnnualCashFlowDto>> GetAnnualCashFlow([FromQuery] int? year)
    {
        // A missing year falls back to the current UTC year, and any supplied integer is passed on
        // as given.
        var targetYear = year ?? DateTime.UtcNow.Year;
        var result = await _reportService.GetAnnualCashFlowAsync(targetYear);
        return Ok(result);
    }

    [HttpGet("cash-flow/by-category")]
    public async Task<ActionResult<AnnualCashFlowByCategoryDto>> GetAnnualCashFlowByCategory([FromQuery] int? year)
    {
        // Uses the same fallback as the yearly cash-flow action, feeding the per-category
        // breakdown instead.
        var targetYear = year ?? DateTime.UtcNow.Year;
        var result = await _reportService.GetAnnualCashFlowByCategoryAsync(targetYear);
        return Ok(result);
    }
}
