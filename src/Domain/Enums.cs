namespace Zaqueu.Domain.Enums;

public enum ErrorType { userNotFound }

public enum EventType { General, LicenseRequest }

public enum TransactionType { Income, Expense }
