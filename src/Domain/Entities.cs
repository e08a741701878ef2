namespace Zaqueu.Domain.Entities;

public abstract class BaseEntity
{
    public int Id { get; set; }
    public int ClientId { get; set; }
    public bool Active { get; set; } = true;
    public bool IsDeleted { get; set; }
}

public class User : BaseEntity
{
    public string Name { get; set; }
    public string Email { get; set; }
    public bool FinanceAccess { get; set; }
    public bool HumanResourcesAccess { get; set; }
}

public class Member : BaseEntity
{
    public string Name { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
}

public class License : BaseEntity
{
    public DateTime StartDate { get; set; }
    public DateTime ExpirationDate { get; set; }
}

public class Event
{
    public int Id { get; set; }
    public EventType Type { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public string Description { get; set; }
    public DateTime CreatedAt { get; set; }
}

public class Transaction
{
    public int Id { get; set; }
    public int ClientId { get; set; }
    public TransactionType Type { get; set; }
    public decimal Amount { get; set; }
    public DateTime Date { get; set; }
    public string Category { get; set; }
    public string PaymentMethod { get; set; }
    public string Account { get; set; }
    public string Supplier { get; set; }
}
