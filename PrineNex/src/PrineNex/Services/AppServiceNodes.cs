namespace PrineNex.Services
{
    using System;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using fr = FirestoreLib.FireLibrary;
    using fd = FirestoreLib.FireDocument;
    using PrineNex.Model;
    using PrineNex.Storage;

    public static partial class AppServiceModule
    {
        public partial class AppService
        {
            /// <summary>
            /// Reads the embedded Firebase configuration and points the library at its project.
            /// </summary>
            public AppService()
            {
                storage = new LocalStorage();
                cred = FirebaseModule.Firebase.load();
                env = "production";
                fireAuth = new fr.FireAuth();
                init();
            }

            /// <summary>
            /// A new node each call: path calls grow the node they are made on.
            /// </summary>
            internal fr.RootNode getMainNode() => new fr.RootNode();

            internal fr.RootNode getParentNode() => getSchoolNode().Collection(UserModule.ParentsCollection);

            internal fr.FireStorage fireStorage() => new fr.FireStorage();

            /// <summary>
            /// Runs a request; when it answers 401 (the token ran out), signs in again with the
            /// refresh token and runs it once more.
            /// </summary>
            internal FSharpAsync<fd.ResponseType> withReAuth(Func<FSharpAsync<fd.ResponseType>> request)
            {
                FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Bind(request(), FuncConvert.FromFunc<fd.ResponseType, FSharpAsync<fd.ResponseType>>(response =>
                    response is fd.ResponseType.Error error && (int)((object[])error.Item)[0] == 401
                        ? builder.Bind(reAuth(), FuncConvert.FromFunc<bool, FSharpAsync<fd.ResponseType>>(ok => ok ? request() : builder.Return(response)))
                        : builder.Return(response)));
            }
        }
    }
}
