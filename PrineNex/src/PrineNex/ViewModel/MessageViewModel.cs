/*
 * Loads messages through the shared message service into an observable collection that only grows,
 * skipping ids it already holds. Without a conversation it reads every conversation and the staff
 * contacts; with one it reads that conversation's messages. getMessages blocks until the service
 * answers and then triggers viewCallback. sendMessage starts sending and returns without waiting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PrineNex.Services;
using PrineNex.Utils;
using static PrineNex.Model.MessageModule;

namespace PrineNex.ViewModel
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MessageViewModelModule
    {
        /// <summary>
        /// The parent's conversations and the staff to write to; made for one conversation, only
        /// that conversation.
        /// </summary>
        [Serializable]
        public class MessageViewModel
        {
            internal ServiceModule.Service service = ServiceModule.sharedInstance;
            internal Message conversation;
            /// <summary>
            /// An ObservableCollection, so bound lists see each Add. Entries are never removed or
            /// replaced here.
            /// </summary>
            internal ObservableCollection<Message> msgCol = new ObservableCollection<Message>();
            /// <summary>
            /// Stays empty until getMessages runs without a conversation. It is never filled for a
            /// single-conversation view model.
            /// </summary>
            internal Message[] contacts = new Message[0];
            internal Callbacks viewCallback = new Callbacks("messagesViewCb");

            public MessageViewModel() { }

            public MessageViewModel(Message conversation)
            {
                this.conversation = conversation;
            }

            public Callbacks ViewCallback => viewCallback;

            /// <summary>
            /// Returns a new List copy on every read, so changing it does not touch msgCol.
            /// </summary>
            public List<Message> getMsgCol => msgCol.ToList();

            /// <summary>
            /// Reads the conversations (and the staff), adds those not listed yet to msgCol, tells
            /// the view the result and returns it.
            /// </summary>
            public MessageResult getMessages()
            {
                MessageService messages = service.messageService;
                // RunSynchronously blocks the calling thread until the read finishes.
                MessageResult result = FSharpAsync.RunSynchronously(conversation == null ? messages.getConversationsAction() : messages.withMessages(conversation), null, null);
                // When the result has no data, nothing is added, but the view is still told the
                // result below.
                if (result.m_data != null)
                {
                    // The filter checks msgCol as it is at each step. If msgCol holds ids a and b
                    // and the result holds a, b, c and c again, only the first c is added. A
                    // message whose id is already listed keeps its old content.
                    foreach (Message message in result.m_data.Where(m => !msgCol.Any(x => x.m_id == m.m_id)))
                    {
                        msgCol.Add(message);
                    }
                }
                if (conversation == null)
                {
                    // Runs after the messages are read, and again on every call without a
                    // conversation, replacing the previous contacts array.
                    contacts = FSharpAsync.RunSynchronously(messages.getContactsAction(), null, null);
                }
                // Triggered only after msgCol and contacts are updated, so handlers see the new
                // data.
                viewCallback.@event.Trigger(result.m_result);
                return result;
            }

            /// <summary>
            /// Ignore drops the send's result. No callback fires and msgCol is not updated here.
            /// </summary>
            public void sendMessage(Message message) => FSharpAsync.Start(FSharpAsync.Ignore(service.messageService.sendMessageAction(message)), null);
        }
    }
}
