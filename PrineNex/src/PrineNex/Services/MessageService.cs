using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using PrineNex.Utils;
using static FirestoreLib.FireDocument;
using static FirestoreLib.FireLibrary;
using static PrineNex.Model.MessageDetailsModule;
using static PrineNex.Model.MessageModule;

namespace PrineNex.Services
{
    /// <summary>
    /// The parent's conversations with the school's staff. A conversation is a document in the
    /// parent's "conversations" collection, named by the staff member's id and holding their
    /// first_name, last_name, subject and cat; its "messages" collection holds each message's
    /// body, time and reply (true when the staff member wrote it). The school's "staff"
    /// collection, in the same shape, is the list of contacts.
    /// </summary>
    [Serializable]
    public class MessageService
    {
        internal AppServiceModule.AppService appService = AppServiceModule.sharedAppService;

        internal RootNode getConversationsNode() => appService.getLoggedInUserNode().Collection("conversations");

        internal RootNode getStaffNode() => appService.getSchoolNode().Collection("staff");

        static FSharpAsyncBuilder builder => ExtraTopLevelOperators.DefaultAsyncBuilder;

        static string errorOf(ResponseType response) => (string)((object[])((ResponseType.Error)response).Item)[1];

        /// <summary>Fills a conversation with its messages, oldest first.</summary>
        internal FSharpAsync<MessageResult> withMessages(Message conversation)
        {
            return builder.Bind(appService.withReAuth(() => getConversationsNode().Document(conversation.m_id).Collection("messages").getDocuments()), FuncConvert.FromFunc<ResponseType, FSharpAsync<MessageResult>>(response =>
            {
                if (response is ResponseType.Error) return builder.Return(new MessageResult { m_result = ResultType.NewError(errorOf(response)) });
                conversation.m_messages = new ObservableCollection<MessageDetail>(JsonConvert.DeserializeObject<PrineNex.Model.MessageDetailsModule.Documents>((string)((ResponseType.Success)response).Item).getDocCol());
                return builder.Return(new MessageResult { m_result = ResultType.Success, m_data = new[] { conversation } });
            }));
        }

        /// <summary>All the parent's conversations with their messages.</summary>
        internal FSharpAsync<MessageResult> getConversationsAction()
        {
            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<MessageResult>>(unitVar =>
                builder.Bind(appService.withReAuth(() => getConversationsNode().getDocuments()), FuncConvert.FromFunc<ResponseType, FSharpAsync<MessageResult>>(response =>
                {
                    if (response is ResponseType.Error) return builder.Return(new MessageResult { m_result = ResultType.NewError(errorOf(response)) });
                    Message[] conversations = JsonConvert.DeserializeObject<PrineNex.Model.MessageModule.Documents>((string)((ResponseType.Success)response).Item).getDocCol();
                    foreach (Message conversation in conversations)
                    {
                        FSharpAsync.RunSynchronously(withMessages(conversation), null, null);
                    }
                    return builder.Return(new MessageResult { m_result = ResultType.Success, m_data = conversations });
                }))));
        }

        /// <summary>The school's staff, each as a conversation without messages.</summary>
        internal FSharpAsync<Message[]> getContactsAction()
        {
            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Message[]>>(unitVar =>
                builder.Bind(appService.withReAuth(() => getStaffNode().getDocuments()), FuncConvert.FromFunc<ResponseType, FSharpAsync<Message[]>>(response =>
                    builder.Return(response is ResponseType.Success success ? JsonConvert.DeserializeObject<PrineNex.Model.MessageModule.Documents>((string)success.Item).getDocCol() : new Message[0])))));
        }

        /// <summary>
        /// Keeps the conversation's names, subject and category, then adds each of its messages.
        /// </summary>
        internal FSharpAsync<bool> sendMessageAction(Message message)
        {
            Field[] conversation =
            {
                new Field("first_name", FireType.StringValue, message.m_first),
                new Field("last_name", FireType.StringValue, message.m_last),
                new Field("subject", FireType.StringValue, message.m_subject),
                new Field("cat", FireType.StringValue, message.m_cat),
            };
            return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(unitVar =>
                builder.Bind(appService.withReAuth(() => getConversationsNode().Document(message.m_id).updateDocument(conversation)), FuncConvert.FromFunc<ResponseType, FSharpAsync<bool>>(response =>
                {
                    bool sent = response.IsSuccess;
                    foreach (MessageDetail detail in message.m_messages)
                    {
                        sent = sent && FSharpAsync.RunSynchronously(appService.withReAuth(() => ((ICollection)getConversationsNode().Document(message.m_id).Collection("messages")).createAutoIDDocument(detail.getFields())), null, null).IsSuccess;
                    }
                    return builder.Return(sent);
                }))));
        }
    }
}
