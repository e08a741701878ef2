namespace Zaqueu.Application.DTOs.Reports;

public record ReportGroupResult(string Name, decimal Total);

public record AnnualCashFlowDto(int Year, decimal[] Incomes, decimal[] Expenses, decimal[] Balances);

public record AnnualCashFlowByCategoryDto(int Year, Dictionary<string, decimal[]> Incomes, Dictionary<string, decimal[]> Expenses);
