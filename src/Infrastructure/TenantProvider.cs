namespace Zaqueu.Infrastructure;

public class TenantProvider(IHttpContextAccessor accessor) : ITenantProvider
{
    public int GetClientId() => int.Parse(accessor.HttpContext.User.FindFirst("clientId").Value);
}
