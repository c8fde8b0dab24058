/*
 * Turns FirestoreLib replies of the student loads into results on a Callbacks event or into the
 * next request. KidSubjectResponseHandler and KidClassResponseHandler end a load by calling
 * Report. KidsColResponseHandler and AssessmentDocsResponseHandler instead pass the parsed list to
 * the service's next step, getKidInfoAction or getSessionInfo. KidResponseHandler and
 * AssessmentResponseHandler each handle one item of such a step and only add to a collection they
 * share with their siblings. StudentDocResponseHandler writes a new kids_col document. Each
 * handler keeps the arguments it needs to rerun its request after a 401 and reAuth.
 */
using static PrineNex.Model.AssessmentModule;
using static PrineNex.Model.KidClassModule;
using static PrineNex.Model.SessionAssessmentModule;
using static PrineNex.Model.StudentModule;
using static PrineNex.Model.SubjectModule;
using PrineNex.Services;
using PrineNex.Utils;
using static FirestoreLib.FireDocument;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace SharedState
{
    /// <summary>
    /// The reply handlers of the student loads. Each follows one pattern: a 401 signs in again and
    /// starts the same load anew; another error is reported as [Error]; a success is read and
    /// reported as [Success, result].
    /// </summary>
    internal static partial class StudentAsyncFlows
    {
        /// <summary>True when the error reply is a 401 (the session's token ran out).</summary>
        internal static bool Unauthorised(ResponseType.Error error) => (int)((object[])error.Item)[0] == 401;

        /// <summary>
        /// Triggers the callback with the given elements as one array, either [Error message] or
        /// [Success, result], and returns an async with no further work, so a handler can return it
        /// directly.
        /// </summary>
        internal static FSharpAsync<Unit> Report(Callbacks callback, params object[] result)
        {
            callback.@event.Trigger(result);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>One referenced student document: fills the kid and adds it to the result.</summary>
        [Serializable]
        internal sealed class KidResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;
            /// <summary>
            /// The whole kid list from kids_col, kept only so that a 401 can rerun the info load
            /// for all of it.
            /// </summary>
            public ObservableCollection<Student> kids;
            /// <summary>
            /// The result collection shared by the handlers of all kids in one load; each
            /// successful reply adds one student.
            /// </summary>
            public ObservableCollection<Student> kidsResp;
            /// <summary>
            /// The kid as read from kids_col, which fill completes with its student document.
            /// </summary>
            public Student kid;

            internal KidResponseHandler(StudentService @this, Callbacks callback, ObservableCollection<Student> kids, ObservableCollection<Student> kidsResp, Student kid)
            {
                this.@this = @this;
                this.callback = callback;
                this.kids = kids;
                this.kidsResp = kidsResp;
                this.kid = kid;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (Unauthorised(error))
                    {
                        // The rerun covers every kid in kids, not only this one, and it is not
                        // given kidsResp.
                        return AsyncPrimitives.MakeAsync(new BoolBindForKidInfo(@this.appService.reAuth(), new KidInfoStarter { @this = @this, kids = kids, callback = callback }));
                    }
                    // A kid whose student document cannot be read is left out.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                string json = (string)((ResponseType.Success)response).Item;
                // fill merges the student document into the kid from kids_col. This handler never
                // triggers the callback, so reporting the gathered kids happens outside it.
                kidsResp.Add(JsonConvert.DeserializeObject<StudentInfoDocument>(json).fill(kid));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>The parent's kids_col: each kid's id and student reference, then each kid's document.</summary>
        [Serializable]
        internal sealed class KidsColResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;

            internal KidsColResponseHandler(StudentService @this, Callbacks callback)
            {
                this.@this = @this;
                this.callback = callback;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (Unauthorised(error))
                    {
                        // A 401 reruns the kids_col read with only the service and callback, since
                        // nothing else has been read yet.
                        return AsyncPrimitives.MakeAsync(new BoolBindForKidsCol(@this.appService.reAuth(), new KidsColStarter { @this = @this, callback = callback }));
                    }
                    // Any other error ends the whole kids load with [Error message], and no kid
                    // documents are read.
                    return Report(callback, ResultType.NewError(AuthWorkflows.ErrorMessage(error)));
                }
                string json = (string)((ResponseType.Success)response).Item;
                // Each Student here holds only the id and reference from kids_col; the async
                // returned by getKidInfoAction becomes this handler's result.
                ObservableCollection<Student> kids = JsonConvert.DeserializeObject<PrineNex.Model.StudentModule.Documents>(json).getDocCol();
                return @this.getKidInfoAction(callback, kids);
            }
        }

        /// <summary>The subjects of one class of a kid.</summary>
        [Serializable]
        internal sealed class KidSubjectResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Callbacks callback;
            /// <summary>
            /// classId and kid are kept only to rerun the same subject read after a 401.
            /// </summary>
            public string classId;
            public Student kid;

            internal KidSubjectResponseHandler(StudentService @this, Callbacks callback, string classId, Student kid)
            {
                this.@this = @this;
                this.callback = callback;
                this.classId = classId;
                this.kid = kid;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (Unauthorised(error))
                    {
                        return AsyncPrimitives.MakeAsync(new BoolBindForKidSubject(@this.appService.reAuth(), new KidSubjectStarter { @this = @this, callback = callback, classId = classId, kid = kid }));
                    }
                    return Report(callback, ResultType.NewError(AuthWorkflows.ErrorMessage(error)));
                }
                string json = (string)((ResponseType.Success)response).Item;
                // Reports [Success, subjects], with the collection that getDocCol builds from the
                // reply.
                return Report(callback, ResultType.Success, JsonConvert.DeserializeObject<PrineNex.Model.SubjectModule.Documents>(json).getDocCol());
            }
        }

        /// <summary>
        /// The student document of a kid to add: when it exists, the kid is put in the parent's
        /// kids_col with a reference to it, and the kids are loaded again.
        /// </summary>
        [Serializable]
        internal sealed class StudentDocResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Student kid;
            public Callbacks callback;

            internal StudentDocResponseHandler(StudentService @this, Student kid, Callbacks callback)
            {
                this.@this = @this;
                this.kid = kid;
                this.callback = callback;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    // A 401 retries the add for the same kid, starting again from the student
                    // document read.
                    if (Unauthorised(error))
                    {
                        return AsyncPrimitives.MakeAsync(new BoolBindForKidAdd(@this.appService.reAuth(), new KidAddStarter { @this = @this, kid = kid, callback = callback }));
                    }
                    return Report(callback, ResultType.NewError(AuthWorkflows.ErrorMessage(error)));
                }
                // The student document's m_name is the value that the new kids_col entry stores as
                // its student_ref reference.
                string studentRef = JsonConvert.DeserializeObject<StudentInfoDocument>((string)((ResponseType.Success)response).Item).m_name;
                Field[] fields = { new Field("student_ref", FireType.Reference, studentRef) };
                // The new document gets kid.m_id as its id and is placed in the logged-in user's
                // kids_col.
                FSharpAsync<ResponseType> create = @this.getLoggedInUserNode().Collection("kids_col").createDocument(FSharpOption<string>.Some(kid.m_id), fields);
                // The reply to the create goes to ResponseErrorHandler, which gets only the
                // service and callback; the kid is not handed on.
                return AsyncPrimitives.MakeAsync(new ResponseBindForKidClass(create, new ResponseErrorHandler { @this = @this, callback = callback }));
            }
        }

        /// <summary>The classes of a kid.</summary>
        [Serializable]
        internal sealed class KidClassResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public Student kid;
            public Callbacks callback;

            internal KidClassResponseHandler(StudentService @this, Student kid, Callbacks callback)
            {
                this.@this = @this;
                this.kid = kid;
                this.callback = callback;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (Unauthorised(error))
                    {
                        // A 401 reruns the class read for the same kid and callback.
                        return AsyncPrimitives.MakeAsync(new BoolBindForKidClass(@this.appService.reAuth(), new KidClassStarter { @this = @this, kid = kid, callback = callback }));
                    }
                    return Report(callback, ResultType.NewError(AuthWorkflows.ErrorMessage(error)));
                }
                string json = (string)((ResponseType.Success)response).Item;
                // Reports [Success, classes], with the collection that getDocCol builds from the
                // reply.
                return Report(callback, ResultType.Success, JsonConvert.DeserializeObject<PrineNex.Model.KidClassModule.Documents>(json).getDocCol());
            }
        }

        /// <summary>The assessments of one kind a kid took in a subject; then their class statistics.</summary>
        [Serializable]
        internal sealed class AssessmentDocsResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            /// <summary>
            /// The original arguments of the assessment action; a 401 reruns it from these alone,
            /// without the fields below.
            /// </summary>
            public object[] param;
            public KidClass kidClass;
            public Subject subject;
            public AssessmentType assessmentType;
            public Callbacks callback;

            internal AssessmentDocsResponseHandler(StudentService @this, object[] param, KidClass kidClass, Subject subject, AssessmentType assessmentType, Callbacks callback)
            {
                this.@this = @this;
                this.param = param;
                this.kidClass = kidClass;
                this.subject = subject;
                this.assessmentType = assessmentType;
                this.callback = callback;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (Unauthorised(error))
                    {
                        return AsyncPrimitives.MakeAsync(new BoolBindForAssessmentAction(@this.appService.reAuth(), new AssessmentActionStarter { @this = @this, param = param }));
                    }
                    return Report(callback, ResultType.NewError(AuthWorkflows.ErrorMessage(error)));
                }
                string json = (string)((ResponseType.Success)response).Item;
                ObservableCollection<Assessment> assessments = JsonConvert.DeserializeObject<PrineNex.Model.AssessmentModule.Documents>(json).getDocCol();
                // The assessments read are handed with the class, subject and kind to
                // getSessionInfo, whose async becomes this handler's result; reporting is left to
                // that step.
                return @this.getSessionInfo(kidClass, subject, assessmentType, assessments, callback);
            }
        }

        /// <summary>The class statistics of one assessment, added to the result.</summary>
        [Serializable]
        internal sealed class AssessmentResponseHandler : FSharpFunc<ResponseType, FSharpAsync<Unit>>
        {
            public StudentService @this;
            public KidClass kidClass;
            public Subject subject;
            public AssessmentType assessmentType;
            /// <summary>
            /// The full list of assessments, kept so that a 401 can rerun the statistics read for
            /// every one of them.
            /// </summary>
            public ObservableCollection<Assessment> assessments;
            public Callbacks callback;
            /// <summary>
            /// Shared by the handlers of all assessments in one getSessionInfo run; each successful
            /// reply adds one SessionAssessment.
            /// </summary>
            public ObservableCollection<SessionAssessment> assessmentCol;
            public Assessment assessment;

            internal AssessmentResponseHandler(StudentService @this, KidClass kidClass, Subject subject, AssessmentType assessmentType, ObservableCollection<Assessment> assessments, Callbacks callback, ObservableCollection<SessionAssessment> assessmentCol, Assessment assessment)
            {
                this.@this = @this;
                this.kidClass = kidClass;
                this.subject = subject;
                this.assessmentType = assessmentType;
                this.assessments = assessments;
                this.callback = callback;
                this.assessmentCol = assessmentCol;
                this.assessment = assessment;
            }

            public override FSharpAsync<Unit> Invoke(ResponseType response)
            {
                if (response is ResponseType.Error error)
                {
                    if (Unauthorised(error))
                    {
                        // The rerun is not given assessmentCol, so what has been gathered so far
                        // is not passed on to it.
                        return AsyncPrimitives.MakeAsync(new BoolBindForSessionInfo(@this.appService.reAuth(), new SessionInfoStarter { @this = @this, kidClass = kidClass, subject = subject, assessmentType = assessmentType, assessments = assessments, callback = callback }));
                    }
                    // An assessment without statistics is left out.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                string json = (string)((ResponseType.Success)response).Item;
                // The statistics document is converted with ToSessionAssessment, and as with the
                // kid handler, nothing is reported here.
                assessmentCol.Add(JsonConvert.DeserializeObject<SessionAssessmentDocument>(json).ToSessionAssessment());
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }
    }
}
