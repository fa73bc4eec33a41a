/*
 * Declares an empty account repository interface and an empty class implementing it.
 */
namespace NewViews.Models
{
    public interface IAccountRepository
    {
    }

    public class AccountRepository : IAccountRepository
    {
    }
}
