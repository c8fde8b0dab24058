/*
 * Runs the asynchronous flows that load and change a parent's student data: kid profiles, the kid
 * collection, classes, subjects, session assessments, per-kid assessment documents and final
 * reports. Each flow has a starter that takes the outcome of a sign-in check. On true, the starter
 * launches a StudentService action as a detached computation. Load steps build a Firestore path,
 * request it, and bind the response to a handler through small wrapper classes that call
 * AsyncPrimitives.Bind. Results reach callers only through Callbacks.event, raised with an object
 * array whose first element is a ResultType. The final report flow signs in again and retries when
 * the server answers 401.
 */
using static PrineNex.Model.AssessmentModule;
using static PrineNex.Model.KidClassModule;
using static PrineNex.Model.ReportModule;
using static PrineNex.Model.SessionAssessmentModule;
using static PrineNex.Model.StudentModule;
using static PrineNex.Model.SubjectModule;
using PrineNex.Services;
using PrineNex.Utils;
using static FirestoreLib.FireDocument;
using static FirestoreLib.FireLibrary;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading;

namespace SharedState
{
    internal static partial class StudentAsyncFlows
    {
        /// <summary>
        /// Continuation for the sign-in check of the kid info flow. On true it hands
        /// getKidInfoAction's computation to FSharpAsync.Start and completes at once, so whoever
        /// awaits this continuation does not wait for the kid info load. On false it completes
        /// without raising the callback.
        /// </summary>
        [Serializable]
        internal sealed class KidInfoStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            /// <summary>
            /// These fields are set by the creator before Invoke runs and are passed unchanged to
            /// getKidInfoAction.
            /// </summary>
            public StudentService @this;
            public ObservableCollection<Student> kids;
            public Callbacks callback;
            public override FSharpAsync<Unit> Invoke(bool signedIn)
            {
                if (signedIn)
                {
                    FSharpAsync<Unit> computation = this.@this.getKidInfoAction(callback, kids);

                    // The started computation runs on its own with no cancellation token. This
                    // continuation neither awaits it nor sees its exceptions, so any result must
                    // come back through callback.
                    FSharpAsync.Start(computation, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// MakeAsync body that runs computation and passes the bool it produces to binder. Binder
        /// runs only after computation completes.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForKidInfo : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForKidInfo(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Handing ctxt on keeps the outer flow's cancellation and exception continuations
            /// attached to both the computation and the binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that KidLoadStep uses to pass the student document response to
        /// KidResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForStudentDoc : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForStudentDoc(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Loop body of LoadKidsStep, invoked once for each kid in kids. It fetches the document
        /// that kid.m_studentRef points at and hands the response to KidResponseHandler. kidsResp
        /// is the same instance that KidsResultNotifier later sends, so anything the handler puts
        /// in it shows up in the final Success.
        /// </summary>
        [Serializable]
        internal sealed class KidLoadStep : FSharpFunc<Student, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;
            public ObservableCollection<Student> kids;
            public ObservableCollection<Student> kidsResp;

            internal KidLoadStep(StudentService @this, Callbacks callback, ObservableCollection<Student> kids, ObservableCollection<Student> kidsResp)
            {
                this.@this = @this;
                this.callback = callback;
                this.kids = kids;
                this.kidsResp = kidsResp;
            }

            public override FSharpAsync<Unit> Invoke(Student kid)
            {
                RootNode root = this.@this.fireRoot();
                // The reference is read from the root, not from the student node, so m_studentRef
                // must hold a full path.
                FSharpAsync<ResponseType> request = root.getDataFromReference(kid.m_studentRef.ToString());
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new KidResponseHandler(this.@this, callback, kids, kidsResp, kid);
                // The bind runs only when the For loop executes this step's async. Because of
                // that, the next kid is not requested until this kid's handler computation has
                // finished.
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForStudentDoc(request, handler));
            }
        }

        /// <summary>
        /// Last step of the kid load. It raises Success with the kidsResp collection after every
        /// kid has been processed. If kids is empty, the loop does nothing and listeners get
        /// Success with an empty collection.
        /// </summary>
        [Serializable]
        internal sealed class KidsResultNotifier : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Callbacks callback;
            public ObservableCollection<Student> kidsResp;

            internal KidsResultNotifier(Callbacks callback, ObservableCollection<Student> kidsResp)
            {
                this.callback = callback;
                this.kidsResp = kidsResp;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The payload shape is [ResultType, collection], so listeners read the loaded kids
                // at index 1. The collection sent is the live instance, not a copy.
                object[] result = new object[] { ResultType.Success, kidsResp };
                callback.@event.Trigger(result);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Turns an already built computation into a continuation that ignores its unit argument,
        /// so it can serve as the second half of UnitSequenceStep.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation;

            internal ContinueWithComputation(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return computation;
            }
        }

        /// <summary>
        /// Sequential composition of two unit computations: computation1 runs first, then part2. If
        /// computation1 throws or is cancelled, the async bind skips part2.
        /// </summary>
        [Serializable]
        internal sealed class UnitSequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal UnitSequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Builds the kid load: a For over kids, each item handled by KidLoadStep, followed by
        /// KidsResultNotifier. The notify step comes last so that it reports only after every kid
        /// request has completed.
        /// </summary>
        [Serializable]
        internal sealed class LoadKidsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;
            public ObservableCollection<Student> kids;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // A fresh collection is made on every invocation, so running the flow again does
                // not add to results from an earlier run.
                ObservableCollection<Student> kidsResp = new ObservableCollection<Student>();
                // The async builder's For runs one element at a time in collection order. Requests
                // are serial, not parallel.
                FSharpAsync<Unit> loadAll = ExtraTopLevelOperators.DefaultAsyncBuilder.For<Student>(kids, new KidLoadStep(this.@this, callback, kids, kidsResp));
                // Delay postpones Trigger until the sequence reaches this step. Without it, the
                // notifier would need to run while the computation is being built, before any kid
                // had loaded.
                FSharpAsync<Unit> notify = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new KidsResultNotifier(callback, kidsResp));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinueWithComputation(notify);
                return AsyncPrimitives.MakeAsync<Unit>(new UnitSequenceStep(loadAll, next));
            }
        }

        /// <summary>
        /// Sign-in continuation for the kid collection load. On true it starts getKidsColAction
        /// detached and completes. On false it returns the Report computation with an Error, so the
        /// callback hears about the failure.
        /// </summary>
        [Serializable]
        internal sealed class KidsColStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    // The callback is passed into the action, which is the only channel the
                    // detached computation has back to the caller.
                    FSharpAsync<Unit> action = this.@this.getKidsColAction(callback);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return Report(callback, ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the sign-in bool to the kid collection starter. It has the same shape as the other
        /// BoolBind wrappers and only the caller differs.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForKidsCol : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForKidsCol(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// The bool that computation produces becomes the argument to binder.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that KidsColLoadStep uses to pass the kids_col query response to
        /// KidsColResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForKidsCol : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForKidsCol(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Reads every document in the "kids_col" subcollection of the logged-in user and passes
        /// the response to KidsColResponseHandler along with the callback.
        /// </summary>
        [Serializable]
        internal sealed class KidsColLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // This path starts from the logged-in user's node, not from the student node the
                // other loads use.
                RootNode node = this.@this.getLoggedInUserNode().Collection("kids_col");
                FSharpAsync<ResponseType> request = node.getDocuments();
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new KidsColResponseHandler(this.@this, callback);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForKidsCol(request, handler));
            }
        }

        /// <summary>
        /// Sign-in continuation for the subject load of one kid in one class. On true it starts
        /// getKidSubjectAction detached. On false it reports an Error through Report.
        /// </summary>
        [Serializable]
        internal sealed class KidSubjectStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;
            public string classId;
            public Student kid;

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    FSharpAsync<Unit> action = this.@this.getKidSubjectAction(callback, classId, kid);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return Report(callback, ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the sign-in bool to the subject load starter.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForKidSubject : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForKidSubject(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that KidSubjectLoadStep uses to pass the subject_col response to
        /// KidSubjectResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForSubjectDocs : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForSubjectDocs(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Records the kid as currentKid on the service, then lists the subjects of one class.
        /// currentKid is set when this step runs, before the request, so it changes even if the
        /// request then fails. Overlapping runs for different kids leave whichever kid ran last.
        /// </summary>
        [Serializable]
        internal sealed class KidSubjectLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;
            public string classId;
            public Student kid;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                this.@this.currentKid = kid;
                // Path example: kid.m_id "k1" and classId "c2" give
                // studentNode/k1/class_col/c2/subject_col.
                RootNode node = this.@this.getStudentNode().Document(kid.m_id).Collection("class_col").Document(classId).Collection("subject_col");
                FSharpAsync<ResponseType> request = node.getDocuments();
                // The handler receives classId and kid as well, so the response can be tied back
                // to the class and kid it was requested for.
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new KidSubjectResponseHandler(this.@this, callback, classId, kid);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForSubjectDocs(request, handler));
            }
        }

        /// <summary>
        /// Sign-in continuation for adding a kid. On true it starts addKidAction(kid, callback)
        /// detached. On false it reports an Error.
        /// </summary>
        [Serializable]
        internal sealed class KidAddStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Student kid;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    FSharpAsync<Unit> action = this.@this.addKidAction(kid, callback);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return Report(callback, ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the sign-in bool to the add-kid starter.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForKidAdd : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForKidAdd(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Response handler that takes a write response. On Error it raises an Error with an empty
        /// message. On any other response it starts getKidsColAction detached with the same
        /// callback, so the caller's next notification comes from that reload rather than directly
        /// from this response.
        /// </summary>
        [Serializable]
        internal sealed class ResponseErrorHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error)
                {
                    // This payload has a single element, so listeners handling it must not read
                    // index 1.
                    object[] error = new object[] { ResultType.NewError("") };
                    callback.@event.Trigger(error);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // The reload is not awaited. This handler completes before the kid collection has
                // been fetched again.
                FSharpAsync<Unit> reload = this.@this.getKidsColAction(callback);
                FSharpAsync.Start(reload, FSharpOption<CancellationToken>.None);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ResponseBindForKidClass : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForKidClass(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that StudentDocLoadStep uses to pass the student document response to
        /// StudentDocResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForKidDoc : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForKidDoc(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Requests the kid's own document under the student node, addressed by kid.m_id, and
        /// passes the response, the kid and the callback to StudentDocResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class StudentDocLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Student kid;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                RootNode node = this.@this.getStudentNode().Document(kid.m_id);
                FSharpAsync<ResponseType> request = node.getDocuments();
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new StudentDocResponseHandler(this.@this, kid, callback);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForKidDoc(request, handler));
            }
        }

        /// <summary>
        /// Sign-in continuation for the class list of one kid. On true it starts getKidClassAction
        /// detached. On false it reports an Error.
        /// </summary>
        [Serializable]
        internal sealed class KidClassStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Student kid;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    FSharpAsync<Unit> action = this.@this.getKidClassAction(kid, callback);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return Report(callback, ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the sign-in bool to the class list starter.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForKidClass : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForKidClass(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that KidClassLoadStep uses to pass the class_col response to
        /// KidClassResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForKidClassCol : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForKidClassCol(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Lists the kid's "class_col" subcollection. This is the level above the subject load,
        /// which adds a class id and "subject_col" to the same path.
        /// </summary>
        [Serializable]
        internal sealed class KidClassLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Student kid;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                RootNode node = this.@this.getStudentNode().Document(kid.m_id).Collection("class_col");
                FSharpAsync<ResponseType> request = node.getDocuments();
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new KidClassResponseHandler(this.@this, kid, callback);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForKidClassCol(request, handler));
            }
        }

        /// <summary>
        /// Sign-in continuation for the session assessment load. On true it passes all four inputs
        /// and the callback to getSessionInfo and starts that computation detached. On false it
        /// reports an Error.
        /// </summary>
        [Serializable]
        internal sealed class SessionInfoStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public KidClass kidClass;
            public Subject subject;
            public AssessmentType assessmentType;
            public ObservableCollection<Assessment> assessments;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    FSharpAsync<Unit> action = this.@this.getSessionInfo(kidClass, subject, assessmentType, assessments, callback);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return Report(callback, ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the sign-in bool to the session assessment starter.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForSessionInfo : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForSessionInfo(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that AssessmentItemStep uses to pass each assessment's response to
        /// AssessmentResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForAssessment : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForAssessment(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Loop body of AssessmentLoadStep, invoked once for each assessment. It fetches one
        /// session assessment document and gives the handler the shared assessmentCol. That
        /// collection is the same instance AssessmentResultNotifier later sends.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentItemStep : FSharpFunc<Assessment, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public KidClass kidClass;
            public Subject subject;
            public AssessmentType assessmentType;
            public ObservableCollection<Assessment> assessments;
            public Callbacks callback;
            public string path;
            public ObservableCollection<SessionAssessment> assessmentCol;

            internal AssessmentItemStep(StudentService @this, KidClass kidClass, Subject subject, AssessmentType assessmentType, ObservableCollection<Assessment> assessments, Callbacks callback, string path, ObservableCollection<SessionAssessment> assessmentCol)
            {
                this.@this = @this;
                this.kidClass = kidClass;
                this.subject = subject;
                this.assessmentType = assessmentType;
                this.assessments = assessments;
                this.callback = callback;
                this.path = path;
                this.assessmentCol = assessmentCol;
            }

            public override FSharpAsync<Unit> Invoke(Assessment assessment)
            {
                RootNode root = this.@this.fireRoot();
                // The reference is the precomputed path plus the assessment id. For example, path
                // P and m_id "a9" give "P/a9". It is read from the root, so P must be a full path.
                string reference = string.Concat(path, "/", assessment.m_id);
                FSharpAsync<ResponseType> request = root.getDataFromReference(reference);
                // The handler receives the full input list and the item in hand, so it can match
                // the response to its assessment.
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new AssessmentResponseHandler(this.@this, kidClass, subject, assessmentType, assessments, callback, assessmentCol, assessment);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForAssessment(request, handler));
            }
        }

        /// <summary>
        /// Last step of the session assessment load. It raises Success with assessmentCol once
        /// every assessment request has finished. If assessments is empty, listeners get Success
        /// with an empty collection.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentResultNotifier : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Callbacks callback;
            public ObservableCollection<SessionAssessment> assessmentCol;

            internal AssessmentResultNotifier(Callbacks callback, ObservableCollection<SessionAssessment> assessmentCol)
            {
                this.callback = callback;
                this.assessmentCol = assessmentCol;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The payload is [ResultType, collection], and the collection is the live instance
                // that the item handlers shared.
                object[] result = new object[] { ResultType.Success, assessmentCol };
                callback.@event.Trigger(result);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Wraps the delayed notifier as a continuation that ignores unit, so it can follow the
        /// loop in AssessmentSequenceStep.
        /// </summary>
        [Serializable]
        internal sealed class ContinueWithNotifier : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation;

            internal ContinueWithNotifier(FSharpAsync<Unit> computation)
            {
                this.computation = computation;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                return computation;
            }
        }

        /// <summary>
        /// Runs the assessment loop first and the notifier second. An exception in the loop skips
        /// the notifier.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentSequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal AssessmentSequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Builds the session path once, then loops over assessments in order with one request at a
        /// time, and finally reports the collected results through AssessmentResultNotifier.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public KidClass kidClass;
            public Subject subject;
            public AssessmentType assessmentType;
            public ObservableCollection<Assessment> assessments;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // kidClass.m_session_info is the first segment. For example, m_session_info "S",
                // m_id "c1", subject id "m" and the type's lowercased name "t" give
                // "S/classesCol/c1/assessment_col/m/t".
                string path = string.Concat(new string[] { kidClass.m_session_info, "/classesCol/", kidClass.m_id, "/assessment_col/", subject.m_subjectId, "/", assessmentType.ToString().ToLower() });
                // A new collection on each run keeps results from different loads apart.
                ObservableCollection<SessionAssessment> assessmentCol = new ObservableCollection<SessionAssessment>();
                FSharpAsync<Unit> loadAll = ExtraTopLevelOperators.DefaultAsyncBuilder.For<Assessment>(assessments, new AssessmentItemStep(this.@this, kidClass, subject, assessmentType, assessments, callback, path, assessmentCol));
                // Delay keeps the Success trigger from firing until the loop before it has
                // completed.
                FSharpAsync<Unit> notify = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new AssessmentResultNotifier(callback, assessmentCol));
                FSharpFunc<Unit, FSharpAsync<Unit>> next = new ContinueWithNotifier(notify);
                return AsyncPrimitives.MakeAsync<Unit>(new AssessmentSequenceStep(loadAll, next));
            }
        }

        /// <summary>
        /// Sign-in continuation for loading a kid's assessment documents. param is a positional
        /// array that is passed unchanged to getAssessmentAction. On false, index 4 must hold the
        /// Callbacks, otherwise the unbox throws before any Error is reported.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentActionStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public object[] param;

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    FSharpAsync<Unit> action = this.@this.getAssessmentAction(param);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // UnboxGeneric throws InvalidCastException if param[4] is not a Callbacks, and
                // indexing throws if the array has fewer than five elements.
                return Report(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Callbacks>(param[4]), ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the sign-in bool to the assessment action starter.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForAssessmentAction : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForAssessmentAction(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Bind wrapper that AssessmentDocsLoadStep uses to pass the assessment collection response
        /// to AssessmentDocsResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForAssessmentDocs : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForAssessmentDocs(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Unpacks the positional param array and lists one assessment type collection for a kid's
        /// subject. The expected layout is 0 Student, 1 KidClass, 2 Subject, 3 AssessmentType, 4
        /// Callbacks. Index 4 is the same slot AssessmentActionStarter reads on failure.
        /// </summary>
        [Serializable]
        internal sealed class AssessmentDocsLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public object[] param;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Student kid = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Student>(param[0]);
                KidClass kidClass = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<KidClass>(param[1]);
                Subject subject = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Subject>(param[2]);
                AssessmentType assessmentType = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AssessmentType>(param[3]);
                Callbacks callback = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Callbacks>(param[4]);
                // Path example: kid "k1", class "c1", subject "m" and a type whose lowercased name
                // is "t" give studentNode/k1/class_col/c1/subject_col/m/t.
                RootNode node = this.@this.getStudentNode().Document(kid.m_id).Collection("class_col").Document(kidClass.m_id).Collection("subject_col").Document(subject.m_subjectId).Collection(assessmentType.ToString().ToLower());
                FSharpAsync<ResponseType> request = node.getDocuments();
                // The whole param array goes to the handler along with the unpacked values, so the
                // handler can reuse or forward it.
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new AssessmentDocsResponseHandler(this.@this, param, kidClass, subject, assessmentType, callback);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForAssessmentDocs(request, handler));
            }
        }

        /// <summary>
        /// Continuation after sign-in. On true, it starts the final report load as its own detached
        /// computation and completes at once without waiting for it. On false, the callback gets an
        /// Error.
        /// </summary>
        [Serializable]
        internal sealed class FinalReportStarter : FSharpFunc<bool, FSharpAsync<Unit>>
        {
            /// <summary>
            /// paramObj is passed unchanged to getFinalReportAction. FinalReportResponseHandler
            /// sends the same array back here when it retries after a 401.
            /// </summary>
            public StudentService @this;
            public object[] paramObj;
            public Callbacks callback;

            /// <summary>
            /// This constructor lets FinalReportResponseHandler build a fresh starter for the retry
            /// after signing in again.
            /// </summary>
            internal FinalReportStarter(StudentService @this, object[] paramObj, Callbacks callback)
            {
                this.@this = @this;
                this.paramObj = paramObj;
                this.callback = callback;
            }

            public override FSharpAsync<Unit> Invoke(bool authenticated)
            {
                if (authenticated)
                {
                    FSharpAsync<Unit> action = this.@this.getFinalReportAction(paramObj, callback);
                    FSharpAsync.Start(action, FSharpOption<CancellationToken>.None);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return Report(callback, ResultType.NewError("An error occurred"));
            }
        }

        /// <summary>
        /// Binds the result of reAuth to a FinalReportStarter, so the retry decision waits for the
        /// new sign-in to finish.
        /// </summary>
        [Serializable]
        internal sealed class BoolBindForFinalReport : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<bool> computation;
            public FSharpFunc<bool, FSharpAsync<Unit>> binder;

            internal BoolBindForFinalReport(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, bool>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Handles the response to a final report request. A 401 leads to re-authentication and a
        /// retry. Any other error raises an Error. On success the report is attached to subject,
        /// which is then returned.
        /// </summary>
        [Serializable]
        internal sealed class FinalReportResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public object[] paramObj;
            public Callbacks callback;
            public Subject subject;

            internal FinalReportResponseHandler(StudentService @this, object[] paramObj, Callbacks callback, Subject subject)
            {
                this.@this = @this;
                this.paramObj = paramObj;
                this.callback = callback;
                this.subject = subject;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error)
                {
                    ResponseType.Error error = (ResponseType.Error)response;
                    // The Error case carries an object array with the HTTP status at index 0 as a
                    // boxed int. Casting it to int throws if it holds any other type.
                    object[] errorItems = (object[])error.Item;
                    int statusCode = (int)errorItems[0];
                    // Unauthorised means the session expired. reAuth runs first, and
                    // FinalReportStarter starts the same load again only if that sign-in
                    // succeeded. If it fails, the callback gets an Error.
                    if (statusCode == 401)
                    {
                        FSharpAsync<bool> reAuth = this.@this.appService.reAuth();
                        // The retry reuses paramObj and callback, so the repeated request targets
                        // the same kid, class, subject and report id.
                        FSharpFunc<bool, FSharpAsync<Unit>> retry = new FinalReportStarter(this.@this, paramObj, callback);
                        // The handler returns the reAuth-then-retry computation instead of
                        // starting it, so it runs as part of this flow before the flow completes.
                        return AsyncPrimitives.MakeAsync<Unit>(new BoolBindForFinalReport(reAuth, retry));
                    }
                    // Errors other than 401 come back with this one fixed message, and the status
                    // code is not passed on.
                    object[] failure = new object[] { ResultType.NewError("error occurred") };
                    callback.@event.Trigger(failure);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Any response that is not Error is cast as Success. The cast throws for any other
                // case.
                ResponseType.Success success = (ResponseType.Success)response;
                string json = (string)success.Item;
                // The body is JSON that maps to ReportDocument. m_exists tells whether the
                // document was found.
                ReportDocument reportDocument = JsonConvert.DeserializeObject<ReportDocument>(json);
                object[] result;
                // A missing report, or one for a term no longer picked, is still a Success. The
                // subject comes back with m_report left as it was before this call.
                if (reportDocument.m_exists && (string)paramObj[2] == subject.m_reportTerm)
                {
                    Report report = reportDocument.getDocAction();
                    // The subject is changed in place, so any other holder of this Subject
                    // instance also sees the new report.
                    subject.m_report = report;
                    result = new object[] { ResultType.Success, subject };
                    callback.@event.Trigger(result);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                result = new object[] { ResultType.Success, subject };
                callback.@event.Trigger(result);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Bind wrapper that FinalReportLoadStep uses to pass the final report document response to
        /// FinalReportResponseHandler.
        /// </summary>
        [Serializable]
        internal sealed class ResponseBindForFinalReport : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<ResponseType> computation;
            public FSharpFunc<ResponseType, FSharpAsync<Unit>> binder;

            internal ResponseBindForFinalReport(FSharpAsync<ResponseType> computation, FSharpFunc<ResponseType, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, ResponseType>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Unpacks paramObj and requests one final report document. Its layout is 0 Student, 1
        /// Subject, 2 report id string, 3 KidClass, which is not the order the assessment array
        /// uses. The callback is kept in a separate field, not in the array.
        /// </summary>
        [Serializable]
        internal sealed class FinalReportLoadStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public object[] paramObj;
            public Callbacks callback;

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Student kid = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Student>(paramObj[0]);
                Subject subject = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Subject>(paramObj[1]);
                // The same index 2 is compared against subject.m_reportTerm in the handler, so it
                // serves both as the document id and as the term check.
                string reportId = (string)paramObj[2];
                KidClass kidClass = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<KidClass>(paramObj[3]);
                // Path example: kid "k1", class "c1", subject "m" and report id "r" give
                // studentNode/k1/class_col/c1/subject_col/m/final_report/r.
                RootNode node = this.@this.getStudentNode().Document(kid.m_id).Collection("class_col").Document(kidClass.m_id).Collection("subject_col").Document(subject.m_subjectId).Collection("final_report").Document(reportId);
                FSharpAsync<ResponseType> request = node.getDocuments();
                // The handler gets the unpacked subject so it can attach the report to it, and
                // paramObj so it can rebuild the request on a 401.
                FSharpFunc<ResponseType, FSharpAsync<Unit>> handler = new FinalReportResponseHandler(this.@this, paramObj, callback, subject);
                return AsyncPrimitives.MakeAsync<Unit>(new ResponseBindForFinalReport(request, handler));
            }
        }
    }
}
