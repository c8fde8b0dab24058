/*
 * Lists message conversations and offers a contact picker. Each appearance clears the conversation
 * collection and requests it again. The result type arrives through viewCallbackEvent, which
 * queues a list refresh on the main thread. Selecting a conversation pushes its detail page.
 * Selecting a contact adds it to the collection when no conversation with the same id exists, then
 * rebinds the list and closes the picker.
 */
namespace PrineNex.View
{
    using System;
    using System.Linq;

    using Model;
    using static PrineNex.Model.MessageModule;

    using Services;
    using Utils;
    using Storage;
    using Xamarin.Forms;
    using Xamarin.Essentials;
    using Microsoft.FSharp.Core;

    public partial class MessagesView : ContentPage
    {
        

        internal CollectionView messageCol;
        internal CollectionView contactCol;
        internal StackLayout contactView;

        internal ViewModel.MessageViewModelModule.MessageViewModel vm;


        protected override void OnAppearing() {
            base.OnAppearing();

            // Clearing the selection lets the same conversation be opened again after returning,
            // and the empty selection this produces is skipped by messageColEvent.
            messageCol.SelectedItem = null;

            vm.msgCol.Clear();
            vm.getMessages();
        }

        internal void viewCallbackEvent(Object arg) {

            var data = (ResultType)arg;
            MainThread.BeginInvokeOnMainThread(new global::App.Messages.MessagesEventBindings.MessageListRefresher { @this = this, resultType = data }.Invoke);
        }


        internal void messageColEvent(SelectionChangedEventArgs e) {

            // Selection changes with nothing selected, such as the reset in OnAppearing, open no
            // page.
            if (e.CurrentSelection.Count != 0) {

                var msg = (Message)e.CurrentSelection[0];
                var detailView = new MessageDetailsView(msg);
                Shell.Current.Navigation.PushAsync(detailView);
            }
        }

        internal void openContact() {
            contactView.IsVisible = true;
            // The contact list is bound each time the picker opens, so it shows the contacts the
            // view model holds at that moment.
            contactCol.ItemsSource = vm.contacts;
        }

        internal void closeContact() {
            contactView.IsVisible = false;
        }

        internal void contactColSelected(SelectionChangedEventArgs e) {
            if (e.CurrentSelection.Count != 0) {

                var selectedContact = (Message)e.CurrentSelection[0];
                var list = vm.msgCol;
                // Find returns null when the contact has no conversation yet (conversations are
                // matched by id); calling Equals on that null throws, and the catch then adds the
                // contact, so both paths add a missing contact once.
                var result = list.ToList().Find(new global::App.Messages.MessagesEventBindings.MessageIdMatcher(selectedContact).Invoke);

                try {

                    if (result.Equals(null)) {
                        vm.msgCol.Add(selectedContact);
                    }
                }
                catch (Exception ex) {
                    vm.msgCol.Add(selectedContact);
                }

                // The list is rebound after the possible add, so a newly added contact appears as
                // a conversation.
                messageCol.ItemsSource = vm.getMsgCol;

                contactView.IsVisible = false;
                // Clearing the selection lets the same contact be picked again the next time the
                // picker opens.
                contactCol.SelectedItem = null;
            }
        }
    }
}
