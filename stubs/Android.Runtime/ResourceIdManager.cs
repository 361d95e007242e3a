// Stand-in for Xamarin.Android's Android.Runtime.ResourceIdManager, which the generated Resource
// classes call so that the resource ids of referenced Android libraries are brought up to date.
// Off Android there are no library resources, so there is nothing to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
