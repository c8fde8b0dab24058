using Microsoft.FSharp.Core;

namespace SharedState {
  /// <summary>
  /// Process-wide holder; the static constructor runs once, so SharedProfileViewModel is a
  /// single shared instance.
  /// </summary>
  internal static class SharedInstances {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::PrineNex.ViewModel.ProfileViewModelModule.ProfileViewModel SharedProfileViewModel;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int Counter;
    static SharedInstances() {
      SharedProfileViewModel = new global::PrineNex.ViewModel.ProfileViewModelModule.ProfileViewModel();
    }
  }
}
