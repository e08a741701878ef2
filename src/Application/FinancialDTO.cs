namespace Zaqueu.Application.DTO.Financial;

public record FinancialDashboardRequest(DateTime? StartDate, DateTime? EndDate);

public record FinancialDashboardResult(decimal TotalIncome, decimal TotalExpense, decimal Balance);
