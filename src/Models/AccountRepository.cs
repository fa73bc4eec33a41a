namespace NewViews.Models
{
    // AccountController takes it from the Ninject binding; nothing calls a member of it yet.
    public interface IAccountRepository
    {
    }

    public class AccountRepository : IAccountRepository
    {
    }
}
