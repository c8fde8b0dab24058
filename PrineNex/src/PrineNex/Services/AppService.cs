/*
 * Holds one shared AppService that carries the session state: local storage, Firebase credentials,
 * environment, the signed-in user, school info and an auth handle. The Firestore node and storage
 * folder helpers build their paths from localUser's school_id and id, so localUser must be set
 * before any of them is called. init reads the project id and an API key from cred and passes them
 * with env to fr.init. reAuth refreshes authentication and, on success, saves the new token to
 * storage.
 */
namespace PrineNex.Services {
    using Microsoft.FSharp.Core;
    using fr=FirestoreLib.FireLibrary;
    using fd=FirestoreLib.FireDocument;
    using System;
    using PrineNex.Model;
    using PrineNex.Storage;
    using static PrineNex.Model.UserModule;
    using static PrineNex.Model.FirebaseModule;
    using Microsoft.FSharp.Control;

    public static partial class AppServiceModule {
        /// <summary>
        /// Created once when the type is first used; sharedAppService returns this same object, so
        /// every caller shares its fields.
        /// </summary>
        private static readonly AppService sharedInstance = new AppService();

        public static AppService sharedAppService => sharedInstance;

        [Serializable]
        public partial class AppService{
            internal LocalStorage storage;
            internal Firebase cred;
            internal string env;
            internal User localUser;
            internal SchoolInfoModule.SchoolInfoModel schoolInfo;
            internal fr.FireAuth fireAuth;

            internal FSharpAsync<bool> reAuth() {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Delay postpones the fireAuth.reAuth call until the async is run, so each run
                // makes a fresh request.
                return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(unitVar =>
                    builder.Bind(this.fireAuth.reAuth(), FuncConvert.FromFunc<fd.ResponseType, FSharpAsync<bool>>(response => {
                        // On an Error response the result is false and the stored token is left
                        // unchanged.
                        if (response is fd.ResponseType.Error)
                        {
                            return builder.Return(false);
                        }
                        else
                        {
                            fd.ResponseType.Success success = (fd.ResponseType.Success)response;
                            // The success payload is cast to AuthResponse; any other payload type
                            // throws InvalidCastException.
                            FirestoreLib.FireAuthModel.AuthResponse auth = (FirestoreLib.FireAuthModel.AuthResponse)success.Item;
                            this.storage.setTokenAction(auth);
                            return builder.Return(true);
                        }
                    }))));
            }

            internal fr.RootNode getSchoolNode() => getMainNode().Collection("school_collections").Document(localUser.school_id);

            internal fr.RootNode getLoggedInUserNode() => getParentNode().Document(localUser.id);

            internal fr.FireStorage notesFolder() => fireStorage().folder("schools").folder(localUser.school_id).folder("notes");

            internal fr.FireStorage logosFolder() => fireStorage().folder("schools").folder(localUser.school_id).folder("logos");

            internal fr.FireStorage assignmentsFolder() => fireStorage().folder("schools").folder(localUser.school_id).folder("assignments");

            /// <summary>
            /// Unlike the other folders, this one adds the user id, giving each user a separate
            /// folder within the school.
            /// </summary>
            internal fr.FireStorage profileFolder() => fireStorage().folder("schools").folder(localUser.school_id).folder("profile").folder(localUser.id);

            internal void init() {
                string projectId = cred.m_project_id.project_id;
                // Takes the first key of the first client; an empty m_clients or m_key throws
                // here.
                string apiKey = cred.m_clients[0].m_key[0].current_key;

                fr.init(projectId, apiKey, env);
            }

        }
    }
}
