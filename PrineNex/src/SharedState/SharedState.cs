/*
 * Static readonly fields hold single app-wide instances, created once by the runtime before first
 * use and shared by all readers.
 */
namespace SharedState
{
    internal static class ViewModelHolder
    {
        internal static readonly PrineNex.ViewModel.StudentsViewModelModule.StudentsViewModel SharedViewModel =
            new PrineNex.ViewModel.StudentsViewModelModule.StudentsViewModel();
    }

    internal static class ServiceHolder
    {
        internal static readonly PrineNex.Services.ServiceModule.Service SharedService =
            new PrineNex.Services.ServiceModule.Service();
    }
}
