using System.Linq.Expressions;
using static Zaqueu.Domain.Enums.TransactionType;

namespace Zaqueu.Application.Services;

public class ReportService(AppDbContext db, ITenantProvider tenant) : IReportService, IFinancialDashboardService
{
    private IQueryable<Transaction> Transactions => db.Transactions.Where(t => t.ClientId == tenant.GetClientId());

    private Task<List<ReportGroupResult>> GroupAsync(TransactionType type, DateTime start, DateTime end, Expression<Func<Transaction, string>> key) =>
        Transactions.Where(t => t.Type == type && t.Date >= start && t.Date <= end)
            .GroupBy(key).Select(g => new ReportGroupResult(g.Key, g.Sum(t => t.Amount))).ToListAsync();

    public Task<List<ReportGroupResult>> GetIncomesByCategoryAsync(DateTime start, DateTime end) => GroupAsync(Income, start, end, t => t.Category);
    public Task<List<ReportGroupResult>> GetIncomesByPaymentMethodAsync(DateTime start, DateTime end) => GroupAsync(Income, start, end, t => t.PaymentMethod);
    public Task<List<ReportGroupResult>> GetExpensesByCategoryAsync(DateTime start, DateTime end) => GroupAsync(Expense, start, end, t => t.Category);
    public Task<List<ReportGroupResult>> GetExpensesByPaymentMethodAsync(DateTime start, DateTime end) => GroupAsync(Expense, start, end, t => t.PaymentMethod);
    public Task<List<ReportGroupResult>> GetExpensesByAccountAsync(DateTime start, DateTime end) => GroupAsync(Expense, start, end, t => t.Account);
    public Task<List<ReportGroupResult>> GetExpensesBySupplierAsync(DateTime start, DateTime end) => GroupAsync(Expense, start, end, t => t.Supplier);

    public async Task<AnnualCashFlowDto> GetAnnualCashFlowAsync(int year)
    {
        var byCategory = await GetAnnualCashFlowByCategoryAsync(year);
        decimal[] Total(Dictionary<string, decimal[]> months) => Enumerable.Range(0, 12).Select(m => months.Values.Sum(v => v[m])).ToArray();
        var incomes = Total(byCategory.Incomes);
        var expenses = Total(byCategory.Expenses);
        return new AnnualCashFlowDto(year, incomes, expenses, incomes.Zip(expenses, (i, e) => i - e).ToArray());
    }

    public async Task<AnnualCashFlowByCategoryDto> GetAnnualCashFlowByCategoryAsync(int year)
    {
        var rows = await Transactions.Where(t => t.Date.Year == year).ToListAsync();
        Dictionary<string, decimal[]> Months(TransactionType type) => rows.Where(t => t.Type == type).GroupBy(t => t.Category)
            .ToDictionary(g => g.Key, g => Enumerable.Range(1, 12).Select(m => g.Where(t => t.Date.Month == m).Sum(t => t.Amount)).ToArray());
        return new AnnualCashFlowByCategoryDto(year, Months(Income), Months(Expense));
    }

    public async Task<FinancialDashboardResult> GetDashboardDataAsync(FinancialDashboardRequest request)
    {
        var rows = Transactions.Where(t => (request.StartDate == null || t.Date >= request.StartDate) && (request.EndDate == null || t.Date <= request.EndDate));
        var income = await rows.Where(t => t.Type == Income).SumAsync(t => t.Amount);
        var expense = await rows.Where(t => t.Type == Expense).SumAsync(t => t.Amount);
        return new FinancialDashboardResult(income, expense, income - expense);
    }
}
