namespace Zaqueu.Application.Interfaces.Services.Financial;

public interface IFinancialDashboardService
{
    Task<FinancialDashboardResult> GetDashboardDataAsync(FinancialDashboardRequest request);
}

public interface ITenantProvider
{
    int GetClientId();
}
