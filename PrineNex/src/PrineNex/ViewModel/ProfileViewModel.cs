/*
 * Exposes a profile view model that loads the user's details, changes the profile photo and signs
 * out, and reports results through events rather than return values. The constructor subscribes
 * the model to two Callbacks objects via EventSubscription.subscribe, passing add and remove
 * functions, a handler factory and an invoker for each. A profile load goes from getProfile to
 * profileService, comes back on profileInfoCallback, and profileInfoCallbackEvent caches it in
 * m_profileData and signals the view with a bool. A photo change runs openPicker, the platform
 * picker, upload, then updateProfile, with vm_imgCallback carrying both the picker and upload
 * steps into imgCallbackAction. The photo step writes into m_profileData, so a profile must have
 * loaded before a photo change finishes.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace PrineNex.ViewModel {
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class ProfileViewModelModule {
    /// <summary>
    /// Does not construct a model; each read returns whatever
    /// SharedState.SharedInstances.SharedProfileViewModel holds at that moment, so all readers
    /// share that one object.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::PrineNex.ViewModel.ProfileViewModelModule.ProfileViewModel sharedInstance {
      get {
        return global::SharedState.SharedInstances.SharedProfileViewModel;
      }
    }
    [global::System.SerializableAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class ProfileViewModel {
      /// <summary>
      /// Taken from ServiceModule.sharedInstance at construction; supplies the profile, auth,
      /// upload and update calls used below.
      /// </summary>
      internal global::PrineNex.Services.ServiceModule.Service service;
      /// <summary>
      /// The cached profile: null until the first successful profileInfoCallbackEvent, then
      /// replaced on each later success and edited in place by the photo flow.
      /// </summary>
      internal global::PrineNex.Model.UserDetailsModule.UserDetails m_profileData;
      /// <summary>
      /// The only channel to the view: carries true after a profile is stored and false when the
      /// profile service reports an Error.
      /// </summary>
      internal global::PrineNex.Utils.Callbacks viewCallback;
      /// <summary>
      /// Receives results from both getProfileData and updateProfile, so both feed the same handler
      /// and cache.
      /// </summary>
      internal global::PrineNex.Utils.Callbacks profileInfoCallback;
      internal global::PrineNex.Utils.Callbacks vm_imgCallback;
      public ProfileViewModel() {
        service = global::PrineNex.Services.ServiceModule.sharedInstance;
        viewCallback = new global::PrineNex.Utils.Callbacks("profileViewCallback");
        profileInfoCallback = new global::PrineNex.Utils.Callbacks("profileInfoCallback");
        vm_imgCallback = new global::PrineNex.Utils.Callbacks("imgCallback");
        // Each argument is bound to profileInfoCallback or this model: the add and remove
        // functions attach and detach a delegate on that callback's event, and the invoker
        // forwards the payload to profileInfoCallbackEvent.
        global::PrineNex.View.EventSubscription.subscribe(new ProfileInfoCallbackAddHandler(profileInfoCallback), new ProfileInfoCallbackRemoveHandler(profileInfoCallback), new ProfileInfoCallbackHandlerFactory(), new ProfileInfoCallbackInvoker { @this = this });
        // Same wiring as above, aimed at vm_imgCallback and imgCallbackAction.
        global::PrineNex.View.EventSubscription.subscribe(new ImageCallbackAddHandler(vm_imgCallback), new ImageCallbackRemoveHandler(vm_imgCallback), new ImageCallbackHandlerFactory(), new ImageCallbackInvoker { @this = this });
      }
      /// <summary>
      /// Result comes back through profileInfoCallback, not as a return value; the view learns of
      /// success only via viewCallback.
      /// </summary>
      public void getProfile() {
        service.profileService.getProfileData(profileInfoCallback);
      }
      /// <summary>
      /// The platform picker reports through vm_imgCallback, the same callback that later receives
      /// the upload result.
      /// </summary>
      public void openPicker() {
        // DependencyService.Get resolves the IPath implementation registered with Xamarin.Forms
        // for the running platform.
        global::Xamarin.Forms.DependencyService.Get<global::PrineNex.Services.IPath>().GetPath(vm_imgCallback);
      }
      public void signOut() {
        // Only the auth service is called here; m_profileData keeps the last loaded profile, so
        // getInfo still returns it after sign-out.
        service.authService.signOutAction();
      }
      /// <summary>
      /// Returns the cached reference itself, so a caller that edits it changes the data that the
      /// next photo update sends.
      /// </summary>
      public global::PrineNex.Model.UserDetailsModule.UserDetails getInfo {
        get {
          return this.m_profileData;
        }
      }
      /// <summary>
      /// Views attach to this callback's event to learn whether a load or update succeeded.
      /// </summary>
      public global::PrineNex.Utils.Callbacks ViewCallback {
        get {
          return this.viewCallback;
        }
      }
      /// <summary>
      /// Expects a tuple array: slot 0 is the result, slot 1 the UserDetails when not an Error. On
      /// Error the stored profile is left unchanged and the view gets false.
      /// </summary>
      internal void profileInfoCallbackEvent(object arg) {
        // A non-array argument throws InvalidCastException here, before any state changes.
        object[] payload = (object[])arg;
        // Success is any slot 0 value that is not the Error case; no other result case is checked.
        if (payload[0] is global::PrineNex.Utils.ResultType.Error) {
          viewCallback.@event.Trigger(false);
        }
        else {
          // The cast accepts null, which would clear the cache and still signal true.
          global::PrineNex.Model.UserDetailsModule.UserDetails userDetails = (global::PrineNex.Model.UserDetailsModule.UserDetails)payload[1];
          // Stored before the view is told true, so a handler that reads getInfo sees the new
          // data.
          this.m_profileData = userDetails;
          viewCallback.@event.Trigger(true);
        }
      }
      /// <summary>
      /// Handles both steps of a photo change through one callback: ImageType tag 0 is a finished
      /// upload, any other tag is a freshly picked image still to upload.
      /// </summary>
      internal void imgCallbackAction(object arg) {
        object[] payload = (object[])arg;
        // Example: a picker array whose slot 0 tag is not ImagePath goes to the else branch and is
        // uploaded. The upload result then comes back with the ImagePath tag, takes this branch
        // and, if not an Error, reads the URL from slot 2.
        if (((global::PrineNex.Utils.ImageType)payload[0]).Tag == global::PrineNex.Utils.ImageType.ImagePath.Tag) {
          if (payload[1] is global::PrineNex.Utils.ResultType.Error) {
            // A failed upload is dropped without notifying the view, and the profile keeps its old
            // photo address.
            return;
          }
          else {
            // Slot 2 must hold a string on success; any other type throws InvalidCastException.
            string url = (string)payload[2];
            // Writes into the cached profile; if no profile has loaded yet m_profileData is null
            // and this throws.
            this.m_profileData.m_photoUrl = url;
            // Reuses profileInfoCallback, so the saved profile flows back through
            // profileInfoCallbackEvent and refreshes the cache and view.
            service.updateProfile(this.m_profileData, profileInfoCallback);
          }
        }
        else {
          // Overwrites slot 3 of the picker's array, so the picker must send at least four slots.
          // The upload receives the same array with this name set.
          payload[3] = "profile_pic";
          // Passing vm_imgCallback loops the upload result back into this method, where it is
          // expected to arrive with tag 0.
          service.uploadImg(payload, vm_imgCallback);
        }
      }
    }
    /// <summary>
    /// Invoke attaches the given delegate to the target callback's published event; returning null
    /// is how F# Unit is passed back.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal sealed class ProfileInfoCallbackAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      internal ProfileInfoCallbackAddHandler(global::PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget;
      }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::PrineNex.Utils.Callbacks eventTarget;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.AddHandler(eventDelegate);
        return null;
      }
    }
    /// <summary>
    /// Mirrors the add handler: Invoke detaches the delegate from the same event, so it needs the
    /// same delegate instance that was added.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal sealed class ProfileInfoCallbackRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      internal ProfileInfoCallbackRemoveHandler(global::PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget;
      }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::PrineNex.Utils.Callbacks eventTarget;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.RemoveHandler(eventDelegate);
        return null;
      }
    }
    [global::System.SerializableAttribute()]
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ProfileInfoCallbackWrapper {
      public ProfileInfoCallbackWrapper(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      internal void Invoke(object sender, object args) {
        // InvokeFast passes sender and args to the curried function in one call.
        global::Microsoft.FSharp.Core.FSharpFunc<object, object>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, args);
      }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback;
    }
    /// <summary>
    /// Wraps each curried callback in a new invoker, so two calls with one callback give delegates
    /// that are not the same instance.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal sealed class ProfileInfoCallbackHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<object>> {
      internal ProfileInfoCallbackHandlerFactory() {
      }
      public override global::Microsoft.FSharp.Control.FSharpHandler<object> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::Microsoft.FSharp.Control.FSharpHandler<object>(new ProfileViewModelModule.ProfileInfoCallbackWrapper(callback).Invoke);
      }
    }
    [global::System.SerializableAttribute()]
    internal sealed class ProfileInfoCallbackInvoker : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ProfileViewModelModule.ProfileViewModel @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(object arg) {
        // If @this was never set, this call throws NullReferenceException.
        this.@this.profileInfoCallbackEvent(arg);
        return null;
      }
    }
    /// <summary>
    /// Counterpart of ProfileInfoCallbackAddHandler for the image callback; Invoke attaches the
    /// delegate to vm_imgCallback's published event.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal sealed class ImageCallbackAddHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      internal ImageCallbackAddHandler(global::PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget;
      }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::PrineNex.Utils.Callbacks eventTarget;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.AddHandler(eventDelegate);
        return null;
      }
    }
    /// <summary>
    /// Detaches from vm_imgCallback's event; like the profile remover, it needs the same delegate
    /// instance that was added.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal sealed class ImageCallbackRemoveHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.FSharpHandler<object>, global::Microsoft.FSharp.Core.Unit> {
      internal ImageCallbackRemoveHandler(global::PrineNex.Utils.Callbacks eventTarget) {
        this.eventTarget = eventTarget;
      }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::PrineNex.Utils.Callbacks eventTarget;
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Control.FSharpHandler<object> eventDelegate) {
        this.eventTarget.@event.Publish.RemoveHandler(eventDelegate);
        return null;
      }
    }
    [global::System.SerializableAttribute()]
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ImageCallbackWrapper {
      public ImageCallbackWrapper(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      internal void Invoke(object sender, object args) {
        global::Microsoft.FSharp.Core.FSharpFunc<object, object>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, args);
      }
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback;
    }
    /// <summary>
    /// Wraps each callback in a new ImageCallbackWrapper, so repeated calls give distinct
    /// delegates.
    /// </summary>
    [global::System.SerializableAttribute()]
    internal sealed class ImageCallbackHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Control.FSharpHandler<object>> {
      internal ImageCallbackHandlerFactory() {
      }
      public override global::Microsoft.FSharp.Control.FSharpHandler<object> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> callback) {
        return new global::Microsoft.FSharp.Control.FSharpHandler<object>(new ProfileViewModelModule.ImageCallbackWrapper(callback).Invoke);
      }
    }
    [global::System.SerializableAttribute()]
    internal sealed class ImageCallbackInvoker : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ProfileViewModelModule.ProfileViewModel @this;
      public override global::Microsoft.FSharp.Core.Unit Invoke(object arg) {
        this.@this.imgCallbackAction(arg);
        return null;
      }
    }
  }
}
