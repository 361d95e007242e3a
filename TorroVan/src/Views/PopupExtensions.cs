using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorroVan.Views
{
    /// <summary>
    /// The pages' popups are ContentView overlays shown and hidden through IsVisible.
    /// </summary>
    public static class PopupExtensions
    {
        public static Task HideAsync(this VisualElement view)
        {
            view.IsVisible = false;
            return Task.CompletedTask;
        }
    }
}
