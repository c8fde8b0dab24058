/*
 * Loads the messages page and finds its conversation list, contact list and contact panel. It
 * creates a MessageViewModel with no conversation, which therefore reads every conversation and
 * the staff contacts. The view model's callback, the open and close buttons and both lists'
 * selection changes are routed through EventSubscription to handler objects that hold this page.
 */
namespace PrineNex.View
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Bindings = global::App.Messages.MessagesEventBindings;

    public partial class MessagesView
    {
        public MessagesView()
        {
            this.LoadFromXaml(typeof(MessagesView));
            messageCol = this.FindByName<CollectionView>("messageCol");
            contactCol = this.FindByName<CollectionView>("contactCol");
            contactView = this.FindByName<StackLayout>("contactView");
            Button openContactBtn = this.FindByName<Button>("openContactBtn");
            Button closeBtn = this.FindByName<Button>("closeBtn");
            // The parameterless constructor leaves conversation null. That makes getMessages load
            // every conversation and the contacts, not a single thread.
            vm = new ViewModel.MessageViewModelModule.MessageViewModel();
            // Held in a local so the add and remove closures receive the same Callbacks instance.
            Utils.Callbacks viewCallback = vm.ViewCallback;
            EventSubscription.subscribe(new Bindings.ViewCallbackSubscriber(viewCallback), new Bindings.ViewCallbackUnsubscriber(viewCallback), new Bindings.ViewCallbackHandlerFactory(), new Bindings.ViewCallbackForwarder { @this = this });
            EventSubscription.subscribe(new Bindings.OpenContactClickedSubscriber(openContactBtn), new Bindings.OpenContactClickedUnsubscriber(openContactBtn), new Bindings.OpenContactHandlerFactory(), new Bindings.OpenContactHandler { @this = this });
            EventSubscription.subscribe(new Bindings.CloseClickedSubscriber(closeBtn), new Bindings.CloseClickedUnsubscriber(closeBtn), new Bindings.CloseContactHandlerFactory(), new Bindings.CloseContactHandler { @this = this });
            // Both selection events use addHandler with a typed delegate because the forwarders
            // need the SelectionChangedEventArgs.
            EventSubscription.addHandler(new Bindings.MessageColSubscriber(messageCol), new Bindings.MessageColUnsubscriber(messageCol), new Bindings.MessageColSelectionHandlerFactory(), new EventHandler<SelectionChangedEventArgs>(new Bindings.MessageColSelectionForwarder { @this = this }.Invoke));
            EventSubscription.addHandler(new Bindings.ContactSelectionSubscriber(contactCol), new Bindings.ContactSelectionUnsubscriber(contactCol), new Bindings.ContactSelectionHandlerFactory(), new EventHandler<SelectionChangedEventArgs>(new Bindings.ContactSelectedForwarder { @this = this }.Invoke));
        }
    }
}
