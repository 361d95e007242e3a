using System.Runtime.CompilerServices;
using TorroVan.ViewModels;
using Xamarin.Forms;

namespace TorroVan.Views
{
}
