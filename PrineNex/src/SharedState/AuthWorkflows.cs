/*
 * Runs AuthService's sign-up, sign-in, school lookup, user lookup, authorized-user write and
 * password-reset workflows as F# async function objects. Each entry class builds a Firestore or
 * FireAuth request. A bind step then passes that request's ResponseType or bool to a handler,
 * which turns Error or Success into a bool result or into callback events. The credential handlers
 * unpack a [User, Callbacks] array, make the user current, and run the credential flow
 * synchronously only after the school has been read. State is shared through the AuthService
 * instance: localUser, schoolInfo, shellLoaded and storage, with localUser and schoolInfo mirrored
 * into appService.
 */
namespace SharedState
{
    using PrineNex.Model;
    using static PrineNex.Model.SchoolInfoModule;
    using static PrineNex.Model.UserModule;
    using PrineNex.Services;
    using PrineNex.Utils;
    using static FirestoreLib.FireAuthModel;
    using static FirestoreLib.FireDocument;
    using static FirestoreLib.FireLibrary;
    using static FirestoreLib.FireQueryModule;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Newtonsoft.Json;
    using System;

    internal static partial class AuthWorkflows
    {
        /// <summary>
        /// Completes with false whatever exception is passed in, without inspecting it.
        /// ExceptionToOption uses it so that a failure while copying the user document becomes a
        /// false result instead of an exception.
        /// </summary>
        internal static FSharpAsync<bool> FalseAsync(Exception error)
        {
            return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.FalseQueryResult());
        }

        /// <summary>
        /// Drives the sign-up credential workflow to the end on the calling thread.
        /// RunSynchronously blocks until SignUpCredentialStep and the response handler it binds
        /// have finished, so the sign-up outcome is already handled when SignInCallbackHandler
        /// returns its Zero. The unit argument is not read.
        /// </summary>
        internal static void RunSignUpFlow(AuthService @this, User user, Callbacks callback, Unit unitVar)
        {
            AuthService service = @this;
            // Delay defers SignUpCredentialStep.Invoke until the workflow runs, so the Credential
            // is built from the user's username and password only at that point.
            FSharpAsync<Microsoft.FSharp.Core.Unit> workflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new AuthWorkflows.SignUpCredentialStep(user, callback, service));
            // The null options leave the timeout and cancellation token at their defaults, so the
            // wait has no time limit.
            FSharpAsync.RunSynchronously<Microsoft.FSharp.Core.Unit>(workflow, (FSharpOption<int>)null, (FSharpOption<System.Threading.CancellationToken>)null);
        }

        /// <summary>
        /// Same blocking pattern as RunSignUpFlow, but it drives SignInCredentialStep, which calls
        /// fireAuth.signIn and passes only the callback and service to its response handler.
        /// </summary>
        internal static void RunSignInFlow(AuthService @this, User user, Callbacks callback, Unit unitVar)
        {
            AuthService service = @this;
            FSharpAsync<Microsoft.FSharp.Core.Unit> workflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new AuthWorkflows.SignInCredentialStep(user, callback, service));
            FSharpAsync.RunSynchronously<Microsoft.FSharp.Core.Unit>(workflow, (FSharpOption<int>)null, (FSharpOption<System.Threading.CancellationToken>)null);
        }

        /// <summary>
        /// Async body that completes at once with false. SchoolDocumentHandler returns it when the
        /// school read comes back as an Error.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnFalseResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnFalseResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        /// <summary>
        /// Async body that completes at once with true. SchoolDocumentHandler returns it only after
        /// the school model has been stored on both the service and appService.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnTrueResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnTrueResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(true);
            }
        }

        [global::System.Serializable]
        internal sealed partial class SchoolDocumentHandler : FSharpFunc<ResponseType, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Maps the school documents response to a bool. On Success the payload is JSON text,
            /// deserialized into SchoolDocument, and getDoc gives the model. Deserialization runs
            /// outside any try, so malformed JSON throws out of getSchoolInfoAction's
            /// RunSynchronously instead of producing false.
            /// </summary>
            public override FSharpAsync<bool> Invoke(ResponseType response)
            {
                // An Error response does not touch schoolInfo, so any earlier value stays on the
                // service and on appService.
                if (response is ResponseType.Error)
                {
                    return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.ReturnFalseResult());
                }
                else
                {
                    ResponseType.Success success = (ResponseType.Success)response;
                    object item = success.Item;
                    // The Success payload must be a string. Any other payload type throws
                    // InvalidCastException here.
                    string json = (string)item;
                    SchoolDocument schoolDocument = JsonConvert.DeserializeObject<SchoolDocument>(json);
                    SchoolInfoModel schoolInfo = schoolDocument.getDoc();
                    this.@this.schoolInfo = schoolInfo;
                    // Set after the service field, so appService holds the same instance and code
                    // reading either one sees the same school.
                    this.@this.appService.schoolInfo = this.@this.schoolInfo;
                    return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.ReturnTrueResult());
                }
            }
        }

        /// <summary>
        /// Bind step for FetchSchoolDocuments. It runs the getDocuments request under the caller's
        /// activation and passes the ResponseType to SchoolDocumentHandler, whose bool becomes the
        /// result of the workflow.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ResponseBindStep : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<ResponseType, FSharpAsync<bool>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ResponseBindStep(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<bool>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return AsyncPrimitives.Bind<bool, ResponseType>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class FetchSchoolDocuments : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Reads the documents under the node from appService.getSchoolNode.
            /// getSchoolInfoAction wraps this in Delay, so the node is looked up again each time
            /// the action runs.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar)
            {
                RootNode schoolNode = this.@this.getSchoolNode();
                FSharpAsync<ResponseType> documents = schoolNode.getDocuments();
                FSharpFunc<ResponseType, FSharpAsync<bool>> handler = new AuthWorkflows.SchoolDocumentHandler(this.@this);
                return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.ResponseBindStep(documents, handler));
            }
        }

        [global::System.Serializable]
        internal sealed class FalseOnErrorResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FalseOnErrorResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        /// <summary>
        /// Success value that ErrorToFalseCheck returns for any non-Error response, whatever its
        /// payload holds.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TrueOnSuccessResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TrueOnSuccessResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(true);
            }
        }

        /// <summary>
        /// Reduces a response to a success flag and ignores the payload: Error gives false,
        /// anything else gives true. UpdateAuthDocument uses it because a write has no content to
        /// read back.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ErrorToFalseCheck : FSharpFunc<ResponseType, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ErrorToFalseCheck()
            {
            }

            public override FSharpAsync<bool> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error)
                {
                    return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.FalseOnErrorResult());
                }
                else
                {
                    return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.TrueOnSuccessResult());
                }
            }
        }

        /// <summary>
        /// Bind step for UpdateAuthDocument. It runs the updateDocument request and feeds its
        /// response to ErrorToFalseCheck.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BoolBindStep : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<ResponseType, FSharpAsync<bool>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BoolBindStep(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<bool>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return AsyncPrimitives.Bind<bool, ResponseType>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class UpdateAuthDocument : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Writes the fields from getAuthFieldsAction into the authorized-collection document
            /// named by localUser.id. localUser and its id must be set first;
            /// UserDocumentResponseHandler assigns the id before it calls setUserIn. A null
            /// localUser throws here, before any request is sent.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar)
            {
                Field[] authFields = this.@this.localUser.getAuthFieldsAction();
                RootNode userNode = this.@this.getAuthorizedNode().Document(this.@this.localUser.id);
                FSharpAsync<ResponseType> update = userNode.updateDocument(authFields);
                FSharpFunc<ResponseType, FSharpAsync<bool>> check = new AuthWorkflows.ErrorToFalseCheck();
                return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.BoolBindStep(update, check));
            }
        }

        [global::System.Serializable]
        internal sealed class FalseOnErrorUserResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FalseOnErrorUserResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        /// <summary>
        /// Success value for ApplyUserDocument. It is reached only when copying the first stored
        /// document did not throw.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TrueUserResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TrueUserResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(true);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ApplyUserDocument : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;
            /// <summary>
            /// Deserialized uid query result. Only element 0 is read, so any further matches are
            /// ignored.
            /// </summary>
            public UserModule.Document[] userDoc;

            /// <summary>
            /// Copies firstName, uid, m_cat and id from the first stored document onto the existing
            /// localUser. Its other fields, such as the username and password it already carries,
            /// stay as they were. Example: the query returns an empty array, userDoc[0] throws
            /// IndexOutOfRangeException, and TryWithAuthStep turns that into false.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar)
            {
                // m_documents.doc() converts the stored document into a User. A null m_documents
                // throws, and TryWithAuthStep also catches that.
                User storedUser = userDoc[0].m_documents.doc();
                this.@this.localUser.firstName = storedUser.firstName;
                this.@this.localUser.uid = storedUser.uid;
                this.@this.localUser.m_cat = storedUser.m_cat;
                this.@this.localUser.id = storedUser.id;
                return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.TrueUserResult());
            }
        }

        /// <summary>
        /// Exception filter for TryWithAuthStep. Every exception gets Some, so none is rethrown;
        /// each one becomes FalseAsync, a false result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExceptionToOption : FSharpFunc<Exception, FSharpOption<FSharpAsync<bool>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExceptionToOption()
            {
            }

            public override FSharpOption<FSharpAsync<bool>> Invoke(Exception edi)
            {
                FSharpAsync<bool> falseResult = AuthWorkflows.FalseAsync(edi);
                return FSharpOption<FSharpAsync<bool>>.Some(falseResult);
            }
        }

        /// <summary>
        /// Wraps ApplyUserDocument in try/with. Errors while copying the document, such as a null
        /// or empty array or a missing inner document, complete the workflow with false instead of
        /// failing getUserAction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TryWithAuthStep : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<bool> computation;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TryWithAuthStep(FSharpAsync<bool> computation)
            {
                this.computation = computation;
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return AsyncPrimitives.TryWith<bool>(ctxt, this.computation, new AuthWorkflows.ExceptionToOption());
            }
        }

        [global::System.Serializable]
        internal sealed partial class UserDocumentHandler : FSharpFunc<ResponseType, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Maps the uid query response to a bool. Error gives false. On Success the JSON array
            /// is deserialized here, outside the try, so a parse failure still propagates; only the
            /// copy step is protected.
            /// </summary>
            public override FSharpAsync<bool> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error)
                {
                    return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.FalseOnErrorUserResult());
                }
                else
                {
                    ResponseType.Success success = (ResponseType.Success)response;
                    object item = success.Item;
                    string json = (string)item;
                    UserModule.Document[] documents = JsonConvert.DeserializeObject<UserModule.Document[]>(json);
                    // Delay matters here. Without it ApplyUserDocument would run at once, before
                    // TryWith is in place, and an empty-array exception would escape instead of
                    // becoming false.
                    FSharpAsync<bool> applyUser = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<bool>(new AuthWorkflows.ApplyUserDocument(this.@this, documents));
                    return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.TryWithAuthStep(applyUser));
                }
            }
        }

        /// <summary>
        /// Bind step for QueryUserDocuments. It runs runQuery and passes the response to
        /// UserDocumentHandler.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryBindStep : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<ResponseType, FSharpAsync<bool>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryBindStep(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<bool>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return AsyncPrimitives.Bind<bool, ResponseType>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class QueryUserDocuments : FSharpFunc<Unit, FSharpAsync<bool>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Queries the school node with the filter that getUserIDQueryField builds from
            /// localUser.uid. localUser must hold the uid before getUserAction is called.
            /// </summary>
            public override FSharpAsync<bool> Invoke(Unit unitVar)
            {
                RootNode schoolNode = this.@this.getSchoolNode();
                QueryValue query = getUserIDQueryField(this.@this.localUser.uid);
                FSharpAsync<ResponseType> queryResult = schoolNode.runQuery(query);
                FSharpFunc<ResponseType, FSharpAsync<bool>> handler = new AuthWorkflows.UserDocumentHandler(this.@this);
                return AsyncPrimitives.MakeAsync<bool>(new AuthWorkflows.QueryBindStep(queryResult, handler));
            }
        }

        /// <summary>
        /// False result used by FalseAsync, and so the value a caught exception produces in the
        /// user-document path.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FalseQueryResult : FSharpFunc<AsyncActivation<bool>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FalseQueryResult()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<bool> ctxt)
            {
                return ctxt.OnSuccess(false);
            }
        }

        [global::System.Serializable]
        internal sealed partial class SignInCallbackHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;
            public object cred;

            /// <summary>
            /// Sign-up entry. cred must be an object[] with a User at index 0 and Callbacks at
            /// index 1; any other shape throws a cast exception before anything else runs. The user
            /// becomes current on both the service and appService before the school lookup, so the
            /// later steps work on this user.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {

                string message;
                User user;
                Callbacks callback;
                {
                    object[] args = (object[])this.cred;
                    user = Operators.Unbox<User>(args[0]);
                    callback = Operators.Unbox<Callbacks>(args[1]);
                    // Built up front from school_id. Example: school_id "S12" gives a message
                    // ending in "school ID S12".
                    message = "We could not find any school with school ID " + user.school_id;
                }

                this.@this.localUser = user;
                this.@this.appService.localUser = this.@this.localUser;
                // Sign-up is attempted only when the school record can be read. RunSignUpFlow
                // blocks until the whole credential exchange has finished, so Zero is returned
                // only after that.
                if (this.@this.getSchoolInfoAction())
                {
                    AuthWorkflows.RunSignUpFlow(this.@this, user, callback, null);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // The failure event has two elements: AuthProcess.Register and an Error
                    // holding the message. localUser and appService.localUser keep the user
                    // assigned above.
                    object[] metadata = new object[2]
                    {
                    AuthProcess.Register,
                    ResultType.NewError(message)
                    };
                    callback.@event.Trigger(metadata);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
        }

        [global::System.Serializable]
        internal sealed partial class FinishSignIn : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Final step of a successful sign-in. setIsSignedInAction is what makes
            /// storage.isSignedInAction true, so checkSessionAction restores this session at the
            /// next start. Setting shellLoaded and firing [true, localUser] on authCallback match
            /// what checkSessionAction does for a restored session.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.storage.setIsSignedInAction();
                this.@this.shellLoaded = true;
                object[] metadata = new object[2]
                {
                true,
                this.@this.localUser
                };
                Callbacks authCallback = this.@this.authCallback;
                authCallback.@event.Trigger(metadata);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns the stored computation, so an already built async
        /// can be used as the second half of a bind.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ContinueWithComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContinueWithComputation(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return this.computation;
            }
        }

        /// <summary>
        /// Runs computation1 to completion, then the async that part2 returns.
        /// UserDocumentResponseHandler uses it to put matchResult before FinishSignIn.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnitBindStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
            }
        }

        [global::System.Serializable]
        internal sealed partial class UserDocumentResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Handles the response that describes the user's document. On Success it takes the
            /// document id from UserDocuments.getId, saves the user, updates the authorized-user
            /// record, and then continues into FinishSignIn.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                FSharpAsync<Unit> matchResult;
                if (response is ResponseType.Error)
                {
                    // Without its document the user is not signed in: sign-in is not finished.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    ResponseType.Success success = (ResponseType.Success)response;
                    object item = success.Item;
                    string json = (string)item;
                    UserDocuments userDocuments = JsonConvert.DeserializeObject<UserDocuments>(json);
                    // The id must be on localUser before saveUserAction, so the saved session
                    // carries it, and before setUserIn, which uses it as the document key in the
                    // authorized collection.
                    string documentId = userDocuments.getId();
                    this.@this.localUser.id = documentId;
                    this.@this.storage.saveUserAction(this.@this.localUser);
                    this.@this.appService.localUser = this.@this.localUser;
                    // setUserIn runs synchronously, so the authorized-user write has finished
                    // before FinishSignIn fires authCallback.
                    bool isUserIn = this.@this.setUserIn();
                    matchResult = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Only the Success branch continues into FinishSignIn, which stores the signed-in
                // flag, sets shellLoaded and fires the authCallback event with true. Delay keeps
                // FinishSignIn's body from running until matchResult has completed.
                FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AuthWorkflows.FinishSignIn(this.@this));
                FSharpFunc<Unit, FSharpAsync<Unit>> id = new AuthWorkflows.ContinueWithComputation(computation);
                return AsyncPrimitives.MakeAsync<Unit>(new AuthWorkflows.UnitBindStep(matchResult, id));
            }
        }

        /// <summary>
        /// Bind from a ResponseType request to a handler that returns a unit async. The response is
        /// passed on as received, without checking Error or Success.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ResponseUnitBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ResponseUnitBindStep(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Binds the fireAuth.signUp response to SignUpResponseHandler under the caller's
        /// activation. Because RunSignUpFlow runs it synchronously, that handler's work has
        /// finished before RunSignUpFlow returns.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SignUpBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SignUpBindStep(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class SignUpCredentialStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public User user;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Callbacks callback;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// Builds the Credential from the username and password of the user unpacked from cred.
            /// The response handler also receives the user and callback, so it can report to the
            /// caller's Callbacks.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Credential credential = new Credential(this.user.username, this.user.password, true);
                FSharpAsync<ResponseType> signUp = this.@this.fireAuth.signUp(credential);
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new AuthWorkflows.SignUpResponseHandler(this.user, this.callback, this.@this);
                return AsyncPrimitives.MakeAsync<Unit>(new AuthWorkflows.SignUpBindStep(signUp, handler));
            }
        }

        [global::System.Serializable]
        internal sealed partial class RegisterCallbackHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;
            public object cred;

            /// <summary>
            /// Sign-in entry. It unpacks cred, sets localUser and checks the school exactly as
            /// SignInCallbackHandler does, and differs only in running RunSignInFlow. Its failure
            /// event also carries AuthProcess.Register.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {

                string message;
                User user;
                Callbacks callback;
                {
                    object[] args = (object[])this.cred;
                    user = Operators.Unbox<User>(args[0]);
                    callback = Operators.Unbox<Callbacks>(args[1]);
                    message = "We could not find any school with school ID " + user.school_id;
                }

                this.@this.localUser = user;
                this.@this.appService.localUser = this.@this.localUser;
                // The school must be readable before credentials are sent. When it is not, nothing
                // is sent to fireAuth.
                if (this.@this.getSchoolInfoAction())
                {
                    AuthWorkflows.RunSignInFlow(this.@this, user, callback, null);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    object[] metadata = new object[2]
                    {
                    AuthProcess.Register,
                    ResultType.NewError(message)
                    };
                    callback.@event.Trigger(metadata);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
        }

        /// <summary>
        /// Binds the fireAuth.signIn response to SignInResponseHandler under the caller's
        /// activation.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SignInBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<ResponseType> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SignInBindStep(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class SignInCredentialStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public User user;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Callbacks callback;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;

            /// <summary>
            /// The response handler gets the callback and service but not the user. The user is
            /// still reachable as service.localUser, which RegisterCallbackHandler set before this
            /// step runs.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Credential credential = new Credential(this.user.username, this.user.password, true);
                FSharpAsync<ResponseType> signIn = this.@this.fireAuth.signIn(credential);
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new AuthWorkflows.SignInResponseHandler(this.callback, this.@this);
                return AsyncPrimitives.MakeAsync<Unit>(new AuthWorkflows.SignInBindStep(signIn, handler));
            }
        }

        /// <summary>
        /// Turns forgotPassword's bool into a one-element callback argument: Success when the reset
        /// was sent, an Error otherwise. Unlike the sign-in and sign-up events these carry no
        /// AuthProcess entry, so a listener must accept single-element arrays.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ForgotPasswordCallback : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public Callbacks callback;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ForgotPasswordCallback(Callbacks callback)
            {
                this.callback = callback;
            }

            public override FSharpAsync<Unit> Invoke(bool sent)
            {
                if (sent)
                {
                    object[] metadata = new object[1]
                        {
                    ResultType.Success
                        };
                    this.callback.@event.Trigger(metadata);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    object[] o = new object[1]
                    {
                        ResultType.NewError("")
                    };
                    this.callback.@event.Trigger(o);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
        }

        /// <summary>
        /// Binds the bool from forgotPassword to ForgotPasswordCallback, so the callback fires only
        /// after the request has finished.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ForgotPasswordBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<bool> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ForgotPasswordBindStep(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ForgotPasswordHandler : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public AuthService @this;
            public object cred;

            /// <summary>
            /// Password-reset entry. Only the username is read from the User in cred. There is no
            /// school lookup, and localUser and storage are left unchanged.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {

                User user;
                Callbacks callback;
                {
                    object[] args = (object[])this.cred;
                    user = Operators.Unbox<User>(args[0]);
                    callback = Operators.Unbox<Callbacks>(args[1]);
                }

                FSharpAsync<bool> computation = this.@this.fireAuth.forgotPassword(user.username);
                FSharpFunc<bool, FSharpAsync<Unit>> binder = new AuthWorkflows.ForgotPasswordCallback(callback);
                return AsyncPrimitives.MakeAsync<Unit>(new AuthWorkflows.ForgotPasswordBindStep(computation, binder));
            }
        }
    }
}
