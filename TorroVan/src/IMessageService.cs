/*
 * Declares async message dialogs: a notice, and a yes/no prompt that returns the choice.
 */
using System.Threading.Tasks;

namespace TorroVan
{
    public interface IMessageService
    {
        Task ShowAsync(string message, string Header = "Horizon ERP");
        Task<bool> ShowAsync(string message, bool YesNo, string Header = "Horizon ERP");
    }
}
