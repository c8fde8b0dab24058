namespace PrineNex.View
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    using Model;
    using static PrineNex.Model.MessageModule;
    using static PrineNex.Model.MessageDetailsModule;

    using Services;
    using Utils;
    using Storage;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    using Xamarin.Essentials;

    public partial class MessageDetailsView : ContentPage
    {

        /// <summary>
        /// Last conversation loaded; the timer replaces it with the first entry of each successful
        /// fetch, and sendBtnEvent copies its category, id, names and subject into every outgoing
        /// message.
        /// </summary>
        internal Message msg;
        internal ContentPage view;
        internal StackLayout msgView;
        internal Editor editor;
        internal StackLayout editorStack;
        /// <summary>
        /// Filled from the conversation on a successful callback.
        /// </summary>
        internal List<MessageDetail> currentMsgs;

        /// <summary>
        /// times the entry view
        /// </summary>
        internal const double InputHeight = 50.00;
        internal const double InputMargin = 40;

        internal ViewModel.MessageViewModelModule.MessageViewModel vm;

        /// <summary>
        /// Colors
        /// </summary>
        internal Color blueColor = Color.FromHex("#007aff");
        internal Color whiteColor = Color.FromHex("#ffffff");
        internal Color greenColor = Color.FromHex("#34c759");

        /// <summary>
        /// Flag to determine timer state
        /// </summary>
        internal bool refresh;

        /// <summary>The conversation msg, loaded and kept up to date.</summary>
        public MessageDetailsView(Message msg)
        {
            this.LoadFromXaml(typeof(MessageDetailsView));
            this.msg = msg;
            view = this;
            msgView = this.FindByName<StackLayout>("msgView");
            editor = this.FindByName<Editor>("editor");
            editorStack = this.FindByName<StackLayout>("editorStack");
            Button sendBtn = this.FindByName<Button>("sendBtn");
            TapGestureRecognizer editorTap = this.FindByName<TapGestureRecognizer>("editorTap");
            vm = new ViewModel.MessageViewModelModule.MessageViewModel(msg);
            vm.ViewCallback.@event.Publish.AddHandler((sender, arg) => viewCallbackEvent(arg));
            sendBtn.Clicked += (sender, e) => sendBtnEvent();
            editorTap.Tapped += (sender, e) => editorTapEvent();
            vm.getMessages();
        }

                
         /// <summary>
        /// override for onAppearing
        /// </summary>
        protected override void OnAppearing() {

            // Setup
            base.OnAppearing();
            // Set before the timer starts so its first tick runs; OnDisappearing clears it, which
            // both skips the refresh and stops the timer.
            refresh = true;

            // Refresh after every 30 sec for new feeds
            Device.StartTimer(TimeSpan.FromSeconds(30), () => {
                // The timer keeps the page alive while visible; after OnDisappearing the next tick
                // does no work and returns false, so at most one stale tick runs.
                if (refresh) {
                    var data = vm.getMessages();
                    if (data.m_result == ResultType.Success && data.m_data != null) {
                        // Only the first conversation of the result is shown; an empty result
                        // array throws here.
                        msg = data.m_data[0];
                        if (msg.m_messages != null) {
                            var tempMsgView = new StackLayout();
                            foreach (var detail in msg.m_messages) {
                                
                                var view = getMsgView(detail);
                                tempMsgView.Children.Add(view);
                            }

                            // Update view only if current view has less message than incoming message
                            if (tempMsgView.Children.Count > msgView.Children.Count) {
                                // Only the message list is swapped; the editor below it stays.
                                ((ScrollView)msgView.Parent).Content = tempMsgView;
                                msgView = tempMsgView;
                            }
                        }
                    }
                }

                // Returning false tells Device.StartTimer to stop rescheduling this callback.
                return refresh;
            });
        }        

        
        protected override void OnDisappearing() {

            // Setup
            base.OnDisappearing();
            refresh = false;
        }


        /// <summary>
        /// animates bar out of view
        /// </summary>
        internal void setInputLayoutToClose() {

            // setup animate rect
            var width = view.Width - InputMargin;
            // The rectangle is built but not used by the animation below.
            var rect = new Rectangle(0, view.Height, width, InputHeight);

            // setup actions
            Action<double> heightAnim = (next) => {
                // The message list grows from its height to the page's while the bar leaves.
                msgView.HeightRequest = next;
            };

            Action<double> resetHeightAnim = (next) => {
                editorStack.IsVisible = false;
            };

            // setup and play animations
            var anim = new Animation();

            // The first half of the run (0 to 0.5) drives the height; the second half hides the
            // bar.
            var heightAnimation = new Animation(heightAnim, msgView.Height, view.Height);
            anim.Add(0, 0.5, heightAnimation);
            anim.Add(0.5, 1, new Animation(resetHeightAnim, 0, 1));

            MainThread.BeginInvokeOnMainThread(() => {
                // Committed on msgView under "SlideAnimation", so a new open or close with the
                // same name replaces a running one; a frame every 16 ms, length 519 ms.
                anim.Commit(msgView, "SlideAnimation", 16, 519);
            });
        }



        /// <summary>
        /// animates bar into view
        /// </summary>
        internal void setInputLayoutToOpen() {

            // setup button views
            var width = view.Width - InputMargin;
            var rect = new Rectangle(0, 30, width, (InputHeight * 4));

            // setup actions
            Action<double> heightAnim = (next) => {
                msgView.HeightRequest = next;
            };

            Action<double> actionHeightAnim = (next) => {
                editorStack.HeightRequest = next;
            };

            Action<double> actionOpacityAnim = (next) => {
                editorStack.Opacity = next;
            };

            // setup and play animation
            var anim = new Animation();

            // The list leaves room for the bar, which grows to its full height.
            var heightAnimation = new Animation(heightAnim, msgView.Height, view.Height - rect.Height);
            var heightAction = new Animation(actionHeightAnim, 0, rect.Height);
            var opacityAction = new Animation(actionOpacityAnim, 0, 1);

            // Staged: list height during 0-0.3, editor height during 0.1-1, and editor fading in
            // only in the last fifth (0.8-1).
            anim.Add(0, 0.3, heightAnimation);
            anim.Add(0.1, 1, heightAction);
            anim.Add(0.8, 1, opacityAction);

            MainThread.BeginInvokeOnMainThread(() => {
                // Shown again after a close hid it.
                editorStack.IsVisible = true;
                anim.Commit(msgView, "SlideAnimation", 16, 519);
            });
        }

        /// <summary>
        /// Builds one message bubble: green and left-aligned for replies, blue and right-aligned
        /// for the parent's own messages; width is the page width less 100, so it depends on the
        /// page already being laid out.
        /// </summary>
        internal StackLayout getMsgView(MessageDetail detail) {

            var width = view.Width - 100;
            var stack = new StackLayout { Padding = new Thickness(10)};

            var borderColor = (detail.m_isReply) ? greenColor : blueColor;

            var frame = new Frame {
                WidthRequest = width,
                BackgroundColor = borderColor,
                BorderColor = borderColor,
                Padding = new Thickness(10)
            };

            var subStack = new StackLayout();
            var text = new Label {
                Text = detail.m_body,
                TextColor = whiteColor,
                FontSize = 15
            };

            var time = new Label {
                Text = detail.m_time.ToLongDateString() + " " + detail.m_time.ToShortTimeString(),
                TextColor = whiteColor,
                FontSize = 10,
                HorizontalOptions = LayoutOptions.End
            };

            subStack.Children.Add(text);
            subStack.Children.Add(time);
            frame.Content = subStack;

            stack.Children.Add(frame);

            if (detail.m_isReply) {
                frame.HorizontalOptions = LayoutOptions.Start;
            }
            else {
                frame.HorizontalOptions = LayoutOptions.End;
            }

            return stack;
        }

        internal void viewCallbackEvent(Object arg) {

            // The argument must be a boxed ResultType; any other type throws the cast here, off
            // the main thread.
            var data = (ResultType)arg;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (data == ResultType.Success)
                {
                        // Update data and UI: the list is rebuilt from the loaded conversation.
                        msg = vm.conversation;
                        if (msg.m_messages != null)
                        {
                            // Keeps a snapshot of the loaded messages separate from the displayed
                            // views.
                            currentMsgs = msg.m_messages.ToList();
                            msgView.Children.Clear();
                            foreach (var detail in msg.m_messages)
                            {
                                var view = getMsgView(detail);
                                msgView.Children.Add(view);
                            }
                        }
                }

            });
        }


        /// <summary>
        /// tapping on editor will reset frame of entry and camera button
        /// </summary>
        internal void editorTapEvent() {
            editorStack.IsVisible = true;
            editor.Focus();
        }


        /// <summary>
        /// on send button tapped
        /// </summary>
        internal void sendBtnEvent() {

            // Retrieve Message detail
            var body = editor.Text;
            // Local device time, not UTC; the bubble and the sent message both use it.
            var time = DateTime.Now;
            var detail = new MessageDetail();
            detail.m_body = body;
            detail.m_time = time;

            // Create Observable collection
            var msgCol = new ObservableCollection<MessageDetail>();

            // The outgoing message carries only the new detail, not the conversation history.
            msgCol.Add(detail);

            // Send message setup
            var sendMsg = new Message();
            sendMsg.m_cat = msg.m_cat;
            // Colour is derived from m_cat, so it must be set after the category is copied.
            sendMsg.setCatColor();
            sendMsg.m_id = msg.m_id;
            sendMsg.m_first = msg.m_first;
            sendMsg.m_last = msg.m_last;

            // A null subject is sent as an empty string.
            if (!String.Equals(msg.m_subject, null)) {
                sendMsg.m_subject = msg.m_subject;
            }
            else {
                sendMsg.m_subject = String.Empty;
            }
            sendMsg.m_messages = msgCol;

            // Update UI
            vm.sendMessage(sendMsg);

            var view = getMsgView(detail);
            msgView.Children.Add(view);
            // Cleared only after the body was read into the detail above.
            editor.Text = String.Empty;
        }
    }
}
